using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CommonAnalysisMultimeter;
using Xunit;

namespace Multimeters.Tests
{
    /// <summary>
    /// Form1 as Program.Main starts it, with its messages pumped by the test.
    /// </summary>
    public class WindowTests
    {
        public WindowTests()
        {
            MeterFixture.Init();
        }

        static T Get<T>(Form1 form, string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static bool PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Form1_FormClosing ends the process: the test takes its other steps and disposes the form.
        /// </summary>
        static void Close(Form1 form)
        {
            form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "Form1_FormClosing");
            Get<MMTimer>(form, "time1").Stop();
            DataSendAndRead comdata = Get<DataSendAndRead>(form, "comdata");
            comdata.Silabsers.USBmonitor.RemoveUSBEventWatcher();
            comdata.CloseBle();
            form.Dispose();
        }

        [Fact]
        public void TheWindowShowsTheReadingAndLogsItAtEachTick()
        {
            using (MeterFixture.PlugIn())
            {
                Form1 form = new Form1();
                try
                {
                    form.Show();
                    ListView list = Get<ListView>(form, "doubleBufferListView1");
                    Assert.True(PumpUntil(() => list.Items.Count >= 2, 8000));
                    Assert.Equal("COM3", Get<ToolStripComboBox>(form, "COMComboBox1").Text);
                    Assert.Equal("Connected", Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text);
                    Assert.Contains(Get<Label>(form, "label10").Text, new[] { "23.5", "24.8" });
                    Assert.Equal("1", list.Items[0].Text);
                    Assert.Contains(list.Items[0].SubItems[1].Text, new[] { "23.5 °C", "24.8 °C" });
                    Assert.Contains(list.Items[0].SubItems[6].Text, new[] { "2.15 m/s", "2.25 m/s" });
                    Assert.True(Get<ZedGraph.ZedGraphControl>(form, "zedGraphControl1").GraphPane.CurveList[0].Points.Count >= 2);
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void InFahrenheitATemperatureOverloadIsLoggedAsItIs()
        {
            using (MeterFixture.PlugIn(200, "04 00 | 75.2 1 19 23 00 | 45.2 1 1C 2B 00 | 24.0 1 19 22 00 | 45.2 1 1C 2B 00 | 0 FF 18 22 00 | 350 0 1B 30 00 | 62.3 1 0F 2C 00 | 2.15 2 1A 26 00 | 12.5 1 1D 32 00\n"))
            {
                Form1 form = new Form1();
                int messages = 0;
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (sender, e) =>
                {
                    Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.AcceptButton != null);
                    if (message != null) { messages++; ((Button)message.AcceptButton).PerformClick(); }
                };
                try
                {
                    form.Show();
                    answer.Start();
                    ListView list = Get<ListView>(form, "doubleBufferListView1");
                    PumpUntil(() => list.Items.Count >= 2, 5000);
                    Assert.Equal(0, messages);
                    Assert.Equal(new[] { "75.2 °F", "0L °F" }, new[] { list.Items[0].SubItems[1].Text, list.Items[0].SubItems[3].Text });
                }
                finally
                {
                    answer.Stop();
                    Close(form);
                }
            }
        }

        [Fact]
        public void TheSamplingRateDialogChangesTheLoggingInterval()
        {
            using (MeterFixture.PlugIn(500))
            {
                Form1 form = new Form1();
                try
                {
                    form.Show();
                    ListView list = Get<ListView>(form, "doubleBufferListView1");
                    Assert.True(PumpUntil(() => list.Items.Count >= 1, 8000));
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                    answer.Tick += (sender, e) =>
                    {
                        SamplingRateFrom dialog = Application.OpenForms.OfType<SamplingRateFrom>().FirstOrDefault();
                        if (dialog == null) return;
                        answer.Stop();
                        dialog.Controls.OfType<NumericUpDown>().Single().Value = 0.2m;
                        ((Button)dialog.AcceptButton).PerformClick();
                    };
                    answer.Start();
                    Get<ToolStripButton>(form, "SettoolStripButton").PerformClick();
                    int before = list.Items.Count;
                    PumpUntil(() => false, 2000);
                    Assert.InRange(list.Items.Count - before, 7, 12);
                    // Logged faster than the meter sends, a reading stands in several rows, each
                    // with the time it was logged at.
                    List<MultimeterData> logged = Get<List<MultimeterData>>(form, "AllData");
                    Assert.Equal(logged.Count, logged.Select(data => data.GetTime).Distinct().Count());
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void AListLongerThanAPagePrintsOnSeveralPagesToItsLastRow()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(folder);
            string[] before = Directory.GetFiles(folder, "*.pdf");
            Form1 form = new Form1();
            try
            {
                form.Show();
                ListView list = Get<ListView>(form, "doubleBufferListView1");
                for (int i = 1; i <= 100; i++)
                    list.Items.Add(new ListViewItem(Enumerable.Range(0, 9).Select(j => "r" + i).ToArray()));
                // Cancels the print dialog first; then asks for two copies in it, and answers it
                // and the message that the print is done with OK.
                bool cancel = true;
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
                answer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.AcceptButton != null);
                    if (dialog == null) return;
                    if (cancel) { ((Button)dialog.CancelButton).PerformClick(); return; }
                    foreach (NumericUpDown copies in Descendants(dialog).OfType<NumericUpDown>()) copies.Value = 2;
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                answer.Start();
                ToolStripButton print = Get<ToolStripButton>(form, "PrinttoolStripButton");
                print.PerformClick();
                Assert.False(Get<bool>(form, "onSave"));
                cancel = false;
                print.PerformClick();
                answer.Stop();
                Assert.False(Get<bool>(form, "onSave"));
                Assert.Equal(2, Get<System.Drawing.Printing.PrintDocument>(form, "pd").PrinterSettings.Copies);
            }
            finally
            {
                Close(form);
            }
            string pdf = null, text = "";
            for (int i = 0; i < 100 && !text.Contains("r100"); i++)
            {
                Thread.Sleep(200);
                pdf = Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault();
                if (pdf != null) text = Run("pdftotext", "\"" + pdf + "\" -");
            }
            Assert.Contains("r100", text);
            Assert.Matches(@"Pages:\s+[2-9]", Run("pdfinfo", "\"" + pdf + "\""));
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        static string Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void TheChosenLanguageHoldsWhenTheMeterIsPluggedInAgain()
        {
            Form1 form = new Form1();
            Get<ToolStripMenuItem>(form, "deutschtoolStripMenuItem1").PerformClick();
            Close(form);
            form = new Form1();
            try
            {
                form.Show();
                ToolStripButton connect = Get<ToolStripButton>(form, "ConnecttoolStripButton");
                ToolStripStatusLabel status = Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2");
                using (MeterFixture.PlugIn())
                    Assert.True(PumpUntil(() => Get<ListView>(form, "doubleBufferListView1").Items.Count >= 1, 8000));
                Assert.True(PumpUntil(() => status.Text == "Verbindung wird wiederhergestellt...", 8000), status.Text);
                using (MeterFixture.PlugIn())
                {
                    Assert.True(PumpUntil(() => status.Text == "Verbunden" && connect.Text == "Trennen", 8000), status.Text + " " + connect.Text);
                    connect.PerformClick();
                    Assert.Equal("Verbinden", connect.Text);
                    Assert.False(Get<DataSendAndRead>(form, "comdata").Silabsers.IsConnect);
                }
            }
            finally
            {
                Get<ToolStripMenuItem>(form, "englishToolStripMenuItem").PerformClick();
                Close(form);
            }
        }

        [Fact]
        public void TheChosenLanguageIsTakenAtTheNextStart()
        {
            Form1 form = new Form1();
            Get<ToolStripMenuItem>(form, "deutschtoolStripMenuItem1").PerformClick();
            Close(form);
            form = new Form1();
            try
            {
                Assert.Equal("Verbinden", Get<ToolStripButton>(form, "ConnecttoolStripButton").Text);
                Assert.Equal("TEMP", Get<ColumnHeader>(form, "columnHeader4").Text);
                Assert.Equal("Zeit", Get<ColumnHeader>(form, "columnHeader2").Text);
                Get<ToolStripMenuItem>(form, "englishToolStripMenuItem").PerformClick();
            }
            finally
            {
                Close(form);
            }
            Assert.Equal("Connect", Get<ToolStripButton>(form = new Form1(), "ConnecttoolStripButton").Text);
            Close(form);

            // ConnecttoolStripButton_Click reads the link state from the button's text, and the
            // status bar starts with the Disconnect text, in every language.
            ResourceManager forms = new ResourceManager("Multimeters.Form1", typeof(Form1).Assembly);
            ResourceManager strings = new ResourceManager("Multimeters.WinFormStrings", typeof(Form1).Assembly);
            foreach (string name in new[] { "zh-CN", "en-US", "de-DE", "fr-FR", "nl-NL", "it-IT", "tr-TR" })
            {
                CultureInfo culture = new CultureInfo(name);
                Assert.Equal(strings.GetString("Connect", culture), forms.GetString("ConnecttoolStripButton.Text", culture));
                Assert.Equal(strings.GetString("Disconnect", culture), forms.GetString("toolStripStatusLabel2.Text", culture));
                Assert.Equal(name == "en-US", strings.GetString("SaveAsk", culture) == strings.GetString("SaveAsk", CultureInfo.InvariantCulture));
            }
        }
    }
}
