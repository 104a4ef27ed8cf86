/*
 * Sends button commands to a multimeter and turns the bytes it sends back into MultimeterData
 * events. The constructor builds a MultimeterAnalysis and then a Silabser, so incoming data flows
 * Silabser.DataChanged → silabser_DataChanged → MultimeterAnalysis.AddBytes → DataChange →
 * GetMultimeterData subscribers. Outgoing commands go the other way: SendCommand builds a byte
 * frame in getCommand and hands it to the same Silabser instance. InitBlePort and CloseBle pass
 * straight through to that instance, which is shared by both directions.
 */
using System.Collections.Generic;
using System.Linq;
using DaldeDor;
namespace CommonAnalysisMultimeter
{
    public class DataSendAndRead
    {
        /// <summary>
        /// Created once in LoadBlue4 and never replaced; every send, init and close goes through
        /// it, and its DataChanged is the only source of bytes for the parser.
        /// </summary>
        Silabser silabser;
        public delegate void MultimeterDataDelegate(MultimeterData multimeterdata);
        /// <summary>
        /// Backing delegate for GetMultimeterData; it stays null until the first subscriber is
        /// added.
        /// </summary>
        event MultimeterDataDelegate multimeterdatadelegate;
        public event MultimeterDataDelegate GetMultimeterData
        {
            add
            {
                multimeterdatadelegate += value;
            }
            remove
            {
                multimeterdatadelegate -= value;
            }
        }
        /// <summary>
        /// One parser for the object's lifetime, so bytes left over from one read are joined with
        /// the next and a frame split across reads is still found.
        /// </summary>
        MultimeterAnalysis multimeterdataanalysis;
        public Silabser Silabsers
        {
            get
            {
                return silabser;
            }
        }
        public DataSendAndRead()
        {
            // The parser is created and subscribed before LoadBlue4 creates the Silabser, so
            // silabser_DataChanged never finds it null.
            multimeterdataanalysis = new MultimeterAnalysis();
            multimeterdataanalysis.DataChange += multimeterdataanalysis_DataChange;
            LoadBlue4();
        }
        void multimeterdataanalysis_DataChange(MultimeterData data)
        {
            // Frames parsed while nobody is subscribed are dropped, not queued.
            if (multimeterdatadelegate != null)
            {
                multimeterdatadelegate(data);
            }
        }
        private void LoadBlue4()
        {
            silabser = new Silabser();
            silabser.DataChanged += new Silabser.SilabserChangedEventHandler(silabser_DataChanged);
            InitBlePort();
        }
        void silabser_DataChanged(byte[] data)
        {
            // The parser runs on this same call and may raise DataChange zero, one or several
            // times, depending on how many whole frames the buffer now holds.
            multimeterdataanalysis.AddBytes(data);
           
        }
        public void InitBlePort()
        {
            silabser.InitPort();
        }
        /// <summary>
        /// 发送控制命令
        /// </summary>
        /// <param name="command">命令</param>
        /// <param name="longpress">长按还是短按，长按：true</param>
        public void SendCommand(Command command,bool longpress)
        {
            // For example, SendCommand(Command.HOLD, false) sends D5 01 00 02 90 0D, and with
            // longpress true it sends D5 01 00 02 90 FF FF 0D.
            silabser.sendCommand(getCommand(command,longpress));
        }
        public void CloseBle()
        {
            silabser.closeDev();
        }
        private byte[] getCommand(Command command, bool longpress)
        {
            // Each frame starts with D5 01 00 and ends with 0D; a handled command adds 02 and its
            // enum value between them, and a long press adds FF FF after that value.
            List<byte> commanddata = new List<byte>();
            commanddata.Add(0xd5);
            commanddata.Add(0x01);
            commanddata.Add(0x00);
            // Commands with no case here (RealtimeData, LowElectricity, SwitchMODE,
            // GetSerialNumber, GetFirmwareVersion) get only the prefix and terminator, giving the
            // 4 bytes D5 01 00 0D.
            switch (command)
            {
                case Command.HOLD:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.HOLD);
                    if(longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.MAXMIN:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.MAXMIN);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.VEL_TEMP_TYPE_K:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.VEL_TEMP_TYPE_K);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.Backlight:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.Backlight);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.UP:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.UP);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.Down:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.Down);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.SwitchSoundMode:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.SwitchSoundMode);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
                case Command.Shutdown:
                    commanddata.Add(0x02);
                    commanddata.Add((byte)Command.Shutdown);
                    if (longpress)
                    {
                        commanddata.Add(0xff);
                        commanddata.Add(0xff);
                    }
                    break;
            }
            // The terminator is added after the switch, so every frame ends with it whatever the
            // command.
            commanddata.Add(0x0D);
            return commanddata.ToArray();
        }
    }
}
