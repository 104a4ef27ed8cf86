using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading;
using CommonAnalysisMultimeter;
using DaldeDor;
using usbMonitor;
using Xunit;

namespace Multimeters.Tests
{
    public class LinkTests
    {
        public LinkTests()
        {
            MeterFixture.Init();
        }

        [Fact]
        public void ReadingsArriveAndButtonsReachTheMeter()
        {
            using (MeterFixture.Meter meter = MeterFixture.PlugIn())
            {
                DataSendAndRead link = new DataSendAndRead();
                List<MultimeterData> readings = new List<MultimeterData>();
                link.GetMultimeterData += data => { lock (readings) readings.Add(data); };
                Assert.True(link.Silabsers.IsConnect);
                Assert.Equal(new[] { "COM3" }, link.Silabsers.ComList);
                for (int i = 0; i < 50 && readings.Count < 3; i++) Thread.Sleep(100);
                lock (readings)
                {
                    MultimeterData first = readings.First(r => r.Sign == null);
                    Assert.Equal(Stalls.CH_TYPE_K, first.stalls);
                    Assert.Equal(9, first.Data.Count);
                    Assert.Equal(new[] { "23.5", "°C", "TEMP" }, new[] { first.Data[0].DataValue, first.Data[0].Unit, first.Data[0].Sign });
                    Assert.Equal("2.15 m/s", first.Data[7].DataValue + " " + first.Data[7].Unit);
                    MultimeterData held = readings.First(r => r.Sign == "Hold");
                    Assert.Equal("MAX", held.Data[0].OtherSign);
                }

                link.SendCommand(Command.HOLD, true);
                Assert.True(meter.WaitFor("received: D5 01 00 02 90 FF FF 0D"), meter.Output);
                link.SendCommand(Command.UP, false);
                Assert.True(meter.WaitFor("received: D5 01 00 02 A4 0D"), meter.Output);
                link.CloseBle();
                Assert.False(link.Silabsers.IsConnect);
            }
        }

        [Fact]
        public void UnplugAndPlugAreSeenAndTheLinkComesBack()
        {
            List<string> events = new List<string>();
            EventArrivedEventHandler handler = (sender, e) =>
            {
                foreach (USBControllerDevice device in USBMonitor.WhoUSBControllerDevice(e))
                    lock (events) events.Add(e.NewEvent.ClassPath.ClassName + " " + device.VID.ToString("X4") + " " + device.PID.ToString("X4"));
            };
            Func<string, bool> seen = text =>
            {
                for (int i = 0; i < 40; i++) { lock (events) if (events.Contains(text)) return true; Thread.Sleep(100); }
                return false;
            };
            DataSendAndRead link;
            using (MeterFixture.PlugIn())
            {
                link = new DataSendAndRead();
                Assert.True(link.Silabsers.IsConnect);
                link.Silabsers.USBmonitor.AddUSBEventWatcher(handler, handler, TimeSpan.FromMilliseconds(200));
            }
            Assert.True(seen("__InstanceDeletionEvent 10C4 EA60"));
            link.Silabsers.SafeDisconnect();
            link.InitBlePort();
            Assert.Empty(link.Silabsers.ComList);

            using (MeterFixture.PlugIn())
            {
                Assert.True(seen("__InstanceCreationEvent 10C4 EA60"));
                link.InitBlePort();
                Assert.Equal(new[] { "COM3" }, link.Silabsers.ComList);
                Assert.True(link.Silabsers.Port.IsOpen);
                link.Silabsers.USBmonitor.RemoveUSBEventWatcher();
                link.CloseBle();
            }
        }
    }
}
