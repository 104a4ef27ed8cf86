/*
 * Finds the COM port of a USB serial device identified by a vendor and product ID, opens it at
 * 9600 baud, writes raw bytes to it and raises DataChanged with each block of bytes it receives.
 * InitPort gathers the port names registered under the device's VID/PID in the registry and keeps
 * those the system also lists, first from Comstatic and then from SerialPort.GetPortNames. It
 * stores the result in comList and calls OpenDev, which opens the first entry. Vid and Pid must be
 * set before InitPort to take effect, and sendCommand writes only while the port is open.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace DaldeDor
{
    public class Silabser
    {
        #region 宏定义及类型声明定义


        /// <summary>
        /// Candidate port names. InitPort replaces this list and OpenDev uses its first entry,
        /// clearing the list when opening fails. It is null until InitPort runs.
        /// </summary>
        private List<string> comList;


        /// <summary>
        /// 串口类型实例化
        /// </summary>
        private SerialPort port;
        /// <summary>
        /// 接收数据委托函数声明
        /// </summary>
        public event SilabserChangedEventHandler DataChanged;

        
        /// <summary>
        /// Changed only by OpenDev, after a successful Open, and by closeDev.
        /// </summary>
        private bool isConnect;

        public bool IsConnect
        {
            get { return isConnect; }
        }

        
        private usbMonitor.USBMonitor myusb;

        /// <summary>
        /// Formatted as four uppercase hex digits for the registry match, so 0xEA60 becomes "EA60".
        /// </summary>
        private ushort pid = 0xEA60;
        public ushort Pid
        {
            get { return pid; }
            set { pid = value; }
        }

        private ushort vid = 0x10C4;
        public ushort Vid
        {
            get { return vid; }
            set { vid = value; }
        }
        #endregion

        #region 公开方法定义
        /// <summary>
        /// 构造函数
        /// </summary>
        public Silabser()
        {

            port = new SerialPort();
            myusb = new usbMonitor.USBMonitor();
            port.BaudRate = 9600;
            port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
        }

        public List<string> ComList
        {
            get { return comList; }
        }

        public SerialPort Port
        {
            get { return port; }
        }
        public usbMonitor.USBMonitor USBmonitor
        {
            get { return myusb; }
        }

        public void SafeDisconnect()
        {
            myusb.SafeDisconnect(port);
        }
        /// <summary>
        /// 设备初始化函数
        /// </summary>
        public void InitPort()
        {



            // With the default IDs this looks for device keys that start with VID_10C4 and
            // PID_EA60, separated by any single character.
            comList = ComPortNames(Vid.ToString("X4"), Pid.ToString("X4"));


            for (int i= 0; i< comList.Count; i++)
            {
                Trace.WriteLine("Silabser：48 lines,comList:" + comList[i] +"\tStatus:true");
            }


            string[] sPortName;
            sPortName = Comstatic.GetSerialPortNames();

            for (int i= 0; i< sPortName.Length; i++)
            {
                Trace.WriteLine("Silabser：55 lines,comlist:" + sPortName[i] + "\tStatus:true");
            }


            bool havecom = false;


            List<string> comListhave = new List<string>();
            // A registry port is kept only if the system also lists it, so entries for ports not
            // listed there drop out.
            if (sPortName != null && sPortName.Length > 0)
            {
                foreach (string name in sPortName)
                {
                    if (comList.Contains(name))
                    {
                        comListhave.Add(name);
                        havecom = true;
                        Trace.WriteLine("Silabser：68 lines,havecom:\tStatus:" +havecom);
                    }
                }
            }



            // Fallback when SERIALCOMM gave no match. Names from SerialPort.GetPortNames are
            // reduced to their COMn part, so "COM5" stays "COM5", while names without such a part
            // are compared unchanged.
            if (comListhave == null || comListhave.Count == 0)
            {
                sPortName = SerialPort.GetPortNames();

                //COM口匹配的正则表达式
                string RegexComPort = "(COM[1-9][0-9]*)";

                for (int i = 0; i < sPortName.Length; i++)
                {
                    if (Regex.IsMatch(sPortName[i], RegexComPort, RegexOptions.IgnoreCase))
                    {
                        string strCOM = Regex.Match(sPortName[i], RegexComPort, RegexOptions.IgnoreCase).Value;
                        strCOM = strCOM.Trim(new char[] { '(', ')' });

                        sPortName[i] = strCOM;
                    }

                }


                for (int i = 0; i < sPortName.Length; i++)
                {
                    Trace.WriteLine("Silabser：90 lines,comlist:" + sPortName[i] + "\tStatus:true");
                }


                if (sPortName != null && sPortName.Length > 0)
                {
                    foreach (string name in sPortName)
                    {
                        if (comList.Contains(name))
                        {
                            comListhave.Add(name);
                            havecom = true;
                            Trace.WriteLine("Silabser：101 lines,havecom:\tStatus:" + havecom);
                        }
                    }
                }





            }
            // Clearing the old list first also empties it for any caller still holding the
            // reference that ComList returned before this call.
            comList.Clear();
            comList = comListhave;

            Trace.WriteLine("Silabser：110 lines,comList.Count:"+comList.Count +"\tStatus:true");

            if (!havecom) comList.Clear();

            // OpenDev opens only comList[0]. Further matching ports stay in ComList but are not
            // used here.
            OpenDev();


        }



        /// <summary>
        /// 串口发送命令
        /// </summary>
        /// <param name="bytes"></param>
        public void sendCommand(Byte[] bytes)
        {

            SendBytes(bytes);

        }

        /// <summary>
        /// 设备关闭
        /// </summary>
        public void closeDev()
        {
            
            if (port.IsOpen)
            {
                port.Close(); 
                isConnect = false;
            }
        }
        public void OpenDev()
        {
            // Does nothing when no candidate was found, and a second call leaves an already open
            // port as it is.
            if (comList.Count > 0)
            {
                if (!port.IsOpen)
                {

                    try {
                        // A failure here is only traced, and Open is still attempted with whatever
                        // name the port already had.
                        port.PortName = comList[0];
                        Trace.WriteLine("Silabser：140 lines,port.PortName:" + port.PortName + "\tStatus:true");
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Silabser：145 lines,port.PortName Error:" + ex.Message + "\tStatus:true");
                    }
                    

                    try
                    {
                        port.Open();


                        isConnect = true;
                        Trace.WriteLine("Silabser：151 lines,port.Open:" + port.PortName + "\tStatus:true");
                    }

                    catch (Exception e)
                    {
                        Trace.WriteLine("Silabser：158 lines,Open port error:" + e.Message + "\tStatus:true");
                        Console.WriteLine(("打开端口错误：" + e.Message));
                        // With comList cleared, later OpenDev calls do nothing until InitPort
                        // fills it again. isConnect keeps its earlier value.
                        comList.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 根据端口传送数据
        /// </summary>
        /// <param name="bytes">字节数组</param>
        private void SendBytes(byte[] bytes)
        {
            // Bytes are dropped without error when the array is null or the port is closed, and
            // write failures are only traced.
            if (bytes != null)
            {
                if (port.IsOpen)
                {
                    try
                    {
                        port.Write(bytes, 0, bytes.Length);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Silabser:177 lines,SendBytes Error:" +ex.Message +"\tstatus:ture");
                    }
                }

            }
        }

        #endregion 公开方法定义

        #region 私有方法定义

        /// <summary>
        /// 实于到串口的接收事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // At most 1024 bytes are read per event. If 7 bytes arrive, Read returns 7 and a
            // 7-byte copy goes to DataChanged, so subscribers get an array of exactly the read
            // length. Anything beyond 1024 bytes is left in the port's buffer.
            byte[] readBuffer = new byte[1024];
            int numbytes = port.Read(readBuffer, 0, readBuffer.Length);
            byte[] readbytes = new byte[numbytes];
            Array.Copy(readBuffer, readbytes, numbytes);
            if (DataChanged != null)
            {
                DataChanged(readbytes);
            }
        }


        /// <summary>
        /// bytes字节数组转换成十六进制
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ByteToHex(byte[] bytes, string str)
        {
            // Each byte becomes two uppercase hex digits followed by the separator, so {0x0A,
            // 0xFF} with " " gives "0A FF " with a trailing space.
            string returnStr = "";
            foreach (byte b in bytes)
            {
                returnStr += b.ToString("X2") + str;
            }
            return returnStr;
        }
        public static string ByteToHex(byte[] bytes)
        {

            return ByteToHex(bytes, " ");
        }

        /// <summary>
        /// Signature of DataChanged; the array holds only the bytes from one read.
        /// </summary>
        public delegate void SilabserChangedEventHandler(Byte[] data);

        /*------ 4292 = 0x10C4,  60000 = 0xEA60 SIlicon CP210x USB to UART BRIDGE ------*/


        static List<string> ComPortNames(string VID, string PID)
        {

            // The scan walks HKLM\SYSTEM\CurrentControlSet\Enum, then each bus, each device-ID
            // key, each instance key and its Device Parameters, and collects PortName for every
            // instance whose device-ID key matches. The pattern is anchored at the start and '.'
            // matches any one character, so "VID_10C4&PID_EA60" matches.
            string pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
         
            Trace.WriteLine("SilabserTools:209 lines, Get VID_PID:" +pattern +"\tStatus:true");

            System.Text.RegularExpressions.Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
            List<string> comports = new List<string>();
            try
            {
                RegistryKey rk1 = Registry.LocalMachine;

              

                Trace.WriteLine("SilabserTools:215 lines,RegistryKey_rk1:"+rk1.Name+"\tStatus:true");

                RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");

                Trace.WriteLine("SilabserTools:217 lines,RegistryKey_rk2:" + rk2.Name + "\tStatus:true");

                // Each key opened below is closed when its block ends.
                using (rk2)
                foreach (String s1 in rk2.GetSubKeyNames())
                using (RegistryKey rk3 = rk2.OpenSubKey(s1))
                {

                    // Every bus key is searched, not only USB; the USB key is merely logged when
                    // it is reached.
                    if(s1 == "USB")  Trace.WriteLine("SilabserTools:222 lines, Find USB:"+s1 + "\tStatus:true");

                    foreach (String s2 in rk3.GetSubKeyNames())
                    {
                        if (_rx.Match(s2).Success)
                        {


                            Trace.WriteLine("SilabserTools:227 lines,_rx.Match:" + s2 +"\tStatus:true");

                            using (RegistryKey rk4 = rk3.OpenSubKey(s2))
                            foreach (String s3 in rk4.GetSubKeyNames())
                            using (RegistryKey rk5 = rk4.OpenSubKey(s3))
                            using (RegistryKey rk6 = rk5.OpenSubKey("Device Parameters"))
                            {
                                // An instance without Device Parameters is passed over. Any
                                // exception ends the whole scan; the ports collected so far are
                                // still returned.
                                if (rk6 == null) continue;


                                Trace.WriteLine("SilabserTools:234 lines,Device Parameters:"+rk6.Name+"\tStatus:true");

                                // A missing PortName value yields null, which is added as it is.
                                // Duplicates found under different buses are not removed.
                                comports.Add((string)rk6.GetValue("PortName"));

                                Trace.WriteLine("SilabserTools:236 lines,PortName:" + rk6.GetValue("PortName") + "\tStatus:true");

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SilabserTools:244 lines,ComPortNames Error:" + ex.Message + "\tStatus:true");
            }
            return comports;
        }

        #endregion 私有方法定义
    }
}
