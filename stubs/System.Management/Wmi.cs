// Stand-in for Windows' WMI (System.Management): Mono's throws NotImplementedException. It answers
// only the USB event queries of USBMonitor: at each WITHIN interval it reads the list of present
// USB devices that the meter stand-in keeps (usbdevices in the working folder, one PnP device id a
// line) and raises __InstanceCreationEvent and __InstanceDeletionEvent for the devices that came
// and went, with a Win32_USBControllerDevice as TargetInstance.
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.Management
{
    public class ManagementPath
    {
        public ManagementPath(string className) { ClassName = className; }
        public string ClassName { get; private set; }
    }

    public class ManagementBaseObject
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public ManagementBaseObject(string className) { ClassPath = new ManagementPath(className); }
        public ManagementPath ClassPath { get; private set; }
        public object this[string propertyName]
        {
            get { object value; return properties.TryGetValue(propertyName, out value) ? value : null; }
            set { properties[propertyName] = value; }
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public EventArrivedEventArgs(ManagementBaseObject newEvent) { NewEvent = newEvent; }
        public ManagementBaseObject NewEvent { get; private set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class WqlEventQuery
    {
        public WqlEventQuery(string eventClassName, TimeSpan withinInterval, string condition)
        {
            EventClassName = eventClassName;
            WithinInterval = withinInterval;
        }
        public string EventClassName { get; private set; }
        public TimeSpan WithinInterval { get; private set; }
    }

    public class ManagementEventWatcher : IDisposable
    {
        /// <summary>The meter stand-in's list of present USB devices.</summary>
        public const string DeviceList = "usbdevices";
        readonly WqlEventQuery query;
        Timer timer;
        HashSet<string> present;
        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
            this.query = query;
        }

        public void Start()
        {
            present = ReadDevices();
            timer = new Timer(Poll, null, query.WithinInterval, query.WithinInterval);
        }

        public void Stop()
        {
            if (timer != null) timer.Dispose();
            timer = null;
        }

        public void Dispose() { Stop(); }

        static HashSet<string> ReadDevices()
        {
            HashSet<string> devices = new HashSet<string>();
            try
            {
                foreach (string line in File.ReadAllLines(DeviceList))
                    if (line.Trim() != "") devices.Add(line.Trim());
            }
            catch (IOException) { }
            return devices;
        }

        void Poll(object state)
        {
            HashSet<string> now = ReadDevices();
            bool creation = query.EventClassName == "__InstanceCreationEvent";
            HashSet<string> changed = new HashSet<string>(creation ? now : present);
            changed.ExceptWith(creation ? present : now);
            present = now;
            foreach (string device in changed)
            {
                ManagementBaseObject target = new ManagementBaseObject("Win32_USBControllerDevice");
                target["Dependent"] = "\\\\" + Environment.MachineName + "\\root\\cimv2:Win32_PnPEntity.DeviceID=\"" + device.Replace("\\", "\\\\") + "\"";
                ManagementBaseObject newEvent = new ManagementBaseObject(query.EventClassName);
                newEvent["TargetInstance"] = target;
                EventArrivedEventHandler handler = EventArrived;
                if (handler != null) handler(this, new EventArrivedEventArgs(newEvent));
            }
        }
    }
}
