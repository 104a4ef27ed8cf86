using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;

namespace usbMonitor
{
    /// <summary>
    /// One USB device named by a WMI event: its vendor and product ids.
    /// </summary>
    public class USBControllerDevice
    {
        public ushort VID { get; set; }
        public ushort PID { get; set; }
    }

    /// <summary>
    /// Watches WMI for USB devices that come and go.
    /// </summary>
    public class USBMonitor
    {
        private ManagementEventWatcher insertWatcher;
        private ManagementEventWatcher removeWatcher;

        /// <summary>
        /// Starts one watcher for insertion and one for removal of Win32_USBControllerDevice,
        /// polled by WMI within the given interval.
        /// </summary>
        public void AddUSBEventWatcher(EventArrivedEventHandler usbInsertHandler, EventArrivedEventHandler usbRemoveHandler, TimeSpan withinInterval)
        {
            insertWatcher = new ManagementEventWatcher(new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance ISA 'Win32_USBControllerDevice'"));
            insertWatcher.EventArrived += usbInsertHandler;
            insertWatcher.Start();
            removeWatcher = new ManagementEventWatcher(new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance ISA 'Win32_USBControllerDevice'"));
            removeWatcher.EventArrived += usbRemoveHandler;
            removeWatcher.Start();
        }

        /// <summary>
        /// Stops and drops both watchers; does nothing when none was started.
        /// </summary>
        public void RemoveUSBEventWatcher()
        {
            if (insertWatcher != null)
            {
                insertWatcher.Stop();
                insertWatcher.Dispose();
                insertWatcher = null;
            }
            if (removeWatcher != null)
            {
                removeWatcher.Stop();
                removeWatcher.Dispose();
                removeWatcher = null;
            }
        }

        /// <summary>
        /// The devices of the event's TargetInstance, read from its Dependent, for example
        /// USB\VID_10C4&amp;PID_EA60\0001.
        /// </summary>
        public static USBControllerDevice[] WhoUSBControllerDevice(EventArrivedEventArgs e)
        {
            List<USBControllerDevice> devices = new List<USBControllerDevice>();
            ManagementBaseObject target = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            if (target != null && target.ClassPath.ClassName == "Win32_USBControllerDevice")
            {
                Match match = Regex.Match(target["Dependent"] as string ?? "", "VID_([0-9A-F]{4}).PID_([0-9A-F]{4})", RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    devices.Add(new USBControllerDevice
                    {
                        VID = Convert.ToUInt16(match.Groups[1].Value, 16),
                        PID = Convert.ToUInt16(match.Groups[2].Value, 16)
                    });
                }
            }
            return devices.ToArray();
        }

        /// <summary>
        /// Closes the port of a device that has gone; closing a vanished port may throw, and that
        /// error is only traced.
        /// </summary>
        public void SafeDisconnect(SerialPort port)
        {
            try
            {
                if (port.IsOpen) port.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("USBMonitor:SafeDisconnect Error:" + ex.Message + "\tStatus:true");
            }
        }
    }
}
