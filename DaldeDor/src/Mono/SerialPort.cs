// Stand-in, compiled into DaldeDor only off Windows: Mono's System.IO.Ports.SerialPort never
// raises DataReceived. This one derives from Mono's own and raises it from a reader thread while
// bytes wait, as Windows does.
extern alias MonoSystem;
using System.Reflection;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : MonoSystem::System.IO.Ports.SerialPort
    {
        public new event SerialDataReceivedEventHandler DataReceived;

        public new void Open()
        {
            base.Open();
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        void ReadLoop()
        {
            SerialDataReceivedEventArgs e = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);
            try
            {
                while (IsOpen)
                {
                    if (BytesToRead > 0 && DataReceived != null) DataReceived(this, e);
                    else Thread.Sleep(10);
                }
            }
            catch (Exception)
            {
                // The port went away or was closed while reading: the reader ends quietly.
            }
        }
    }
}
