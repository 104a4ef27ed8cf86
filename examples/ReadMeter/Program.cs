using System;
using System.Threading;
using CommonAnalysisMultimeter;
using DaldeDor;

namespace ReadMeter
{
    /// <summary>
    /// Links up with the meter through DataSendAndRead, prints each reading and the raw bytes,
    /// presses the meter's button named on the command line and ends with CloseBle.
    /// Usage: ReadMeter.exe BUTTON [short|long] [SECONDS=3], BUTTON one of HOLD, MAXMIN,
    /// VEL_TEMP_TYPE_K, Backlight, UP, Down, SwitchSoundMode, Shutdown.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ReadMeter.exe BUTTON [short|long] [SECONDS=3]");
                return 2;
            }
            Command command = (Command)Enum.Parse(typeof(Command), args[0], true);
            bool longpress = args.Length > 1 && args[1] == "long";
            int seconds = args.Length > 2 ? int.Parse(args[2]) : 3;

            DataSendAndRead meter = new DataSendAndRead();
            if (!meter.Silabsers.IsConnect)
            {
                Console.Error.WriteLine("No meter found.");
                return 1;
            }
            meter.Silabsers.DataChanged += bytes => Console.WriteLine("raw: " + Silabser.ByteToHex(bytes));
            meter.GetMultimeterData += data =>
            {
                Console.Write("reading: " + data.stalls + (data.Sign == null ? "" : " " + data.Sign));
                foreach (ShowData reading in data.Data)
                {
                    Console.Write(" | " + reading.Sign + " " + reading.DataValue + " " + reading.Unit + " " + reading.OtherSign);
                }
                Console.WriteLine();
            };
            Thread.Sleep(seconds * 1000);
            Console.WriteLine("sending " + command + (longpress ? " (long)" : " (short)"));
            meter.SendCommand(command, longpress);
            Thread.Sleep(1000);
            meter.CloseBle();
            return 0;
        }
    }
}
