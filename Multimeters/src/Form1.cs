/*
 * Takes readings from DataSendAndRead, shows the latest one on the panel labels, and logs a copy
 * of it at a fixed period into AllData, the list view and the ZedGraph curves. A reading arrives
 * through comdata_GetMultimeterData, which moves to the UI thread, stores it in Data, starts time1
 * at Intervals milliseconds and refreshes the panel. Each time1 tick calls showDataToList, which
 * stamps the copy, appends it, then adds the row and the graph points, all numbered by position in
 * AllData. The shared onSave flag pauses both panel and logging while an open, save, print or
 * closing dialog runs. A change of stall, unit or mode clears the log through the New handler.
 */
#region using statement

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonAnalysisMultimeter;
using DataToSave;
using usbMonitor;
using System.Resources;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using ZedGraph;
using System.Drawing.Printing;
using System.Data;
#endregion
namespace Multimeters
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Created on first use in SettoolStripButton_Click and again after it is disposed; its
        /// SamplingRate event sets Intervals.
        /// </summary>
        SamplingRateFrom samForm;
       private GraphPane mypane;  //GraphPane中用于新增曲线的参数
       /// <summary>
       /// onSave pauses panel updates and logging while a dialog or a file write runs. isSave turns
       /// true after a save and false at each logged sample, and FormClosing asks to save only
       /// while it is false.
       /// </summary>
       bool onSave, isSave;
       DataSave datasave;
       System.Resources.ResourceManager LocRM;
       PrintDocument pd;
       Printer print;
       /// <summary>
       /// Source of readings and owner of the device object Silabsers, used to connect, to
       /// disconnect and to watch for plugging.
       /// </summary>
       DataSendAndRead comdata;
        /// <summary>
        /// Set true by a user disconnect and on closing, false by a connect or a plug-in.
        /// </summary>
        bool userDisCon;
        /// <summary>
        /// False lists the oldest row first, true the newest first; any column header click toggles
        /// it.
        /// </summary>
        bool Reverse = false;
        /// <summary>
        /// One point list per curve; the value Data[i] goes to list i - 2, so list 0 is the "TEMP"
        /// curve and list 6 is "FLOW".
        /// </summary>
        List<PointPairList> AllPointlist = new List<PointPairList>();
        /// <summary>
        /// Every logged sample in order; index + 1 is the sample number shown in the first column
        /// and used as X on the graph.
        /// </summary>
        List<MultimeterData> AllData = new List<MultimeterData>();
        /// <summary>
        /// Largest plotted value since the last New; the Y axis maximum follows it at 1.1 times.
        /// </summary>
        double YMax = 0;
        /// <summary>
        /// Logging period in milliseconds; the sampling dialog gives seconds, so 2 s becomes 2000.
        /// </summary>
        private uint Intervals;
        SaveForm saveform;
        /// <summary>
        /// Drives logging: started at the first reading, restarted on a rate change, stopped when
        /// the device is unplugged.
        /// </summary>
        private MMTimer time1;
        /// <summary>
        /// Sets the UI culture before InitializeComponent so the resources applied there are
        /// localized. Any exception is only traced, which leaves a form built up to the failing
        /// step.
        /// </summary>
        public Form1()
        {
            try
            {
                // Written by languageItem_Click as a culture name; null or empty falls back to
                // en-US.
                String language = Properties.Settings.Default.ConfigLanguage;
                if (language == null || language == "")
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                }
                else
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
                }
                // Every other thread takes it too, as the USB and serial events, whose handlers
                // set texts from LocRM, arrive off the UI thread.
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                // Texts such as "Connect" and "Disconnect" come from here; the connect button
                // compares its own text against them, so the button text and these lookups must
                // agree.
                LocRM = new System.Resources.ResourceManager("Multimeters.WinFormStrings", typeof(Form1).Assembly);
                InitializeComponent();
                // Read after InitializeComponent, because zedGraphControl1 and the list's columns
                // are created there.
                mypane = zedGraphControl1.GraphPane;
                datasave = new DataSave();
                comdata = new DataSendAndRead();
                time1 = new MMTimer();
                time1.Timer += new EventHandler(time1_Timer);
                // The designer widths become the 1.0 basis that Form1_Resize scales each column
                // from.
                for (int i = 0; i < doubleBufferListView1.Columns.Count; i++)
                {
                    columns.Add(this.doubleBufferListView1.Columns[i].Width);
                }
                Intervals = 1000;
                // timer1 only refreshes the status bar clock once a second.
                timer2.Interval = 200;
                timer1.Interval = 1000;
                timer1.Start();
                // Registers the plug and unplug watcher, so the device may be picked up after
                // start.
                loadUsb();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("form:89line\t" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// onSave is tested here and again in the queued delegate, since a dialog may open between
        /// the tick and the delegate running on the UI thread. Without a new reading the same Data
        /// is logged again at each tick.
        /// </summary>
        void time1_Timer(object sender, EventArgs e)
        {
            if (comdata.Silabsers.IsConnect && !onSave)
            {
                MethodInvoker mi = () =>
                {
                    if (!onSave)
                    {
                        // Rebuilds the curves for the first sample after start or after New, as
                        // InitializationZed does nothing while Data is null.
                        if (AllData.Count == 0)
                        {
                            InitializationZed();
                        }
                        isSave = false;
                        showDataToList(Data);
                    }
                };
                BeginInvoke(mi);
            }
        }
        private void showDataToList(MultimeterData data)
        {
            // The sample is stamped and added before the overload call because the overload reads
            // the time back from AllData[count - 1]. Each sample is a copy of its own, as a reading
            // is logged again at each tick until the next one arrives.
            data = data.Copy();
            data.SetTime(DateTime.Now);
            AllData.Add(data);
            showDataToList(data, AllData.Count);
            DrawGraph(data, AllData.Count);
        }
        /// <summary>
        /// count is the 1-based sample number and the index + 1 into AllData for the time column.
        /// With the nine designer columns the loop runs i = 3..9 and adds Data[2]..Data[8], one per
        /// case, so a row is number, seven values and time.
        /// </summary>
        private void showDataToList(MultimeterData data, int count)//如果list插入match图标不显示慎用
        {
            try
            {
                doubleBufferListView1.BeginUpdate();
                ListViewItem lst = new ListViewItem();
                lst.Text = count.ToString();
                for (int i = 3; i <= doubleBufferListView1.Columns.Count; i++)
                {
                    switch (i)
                    {
                        case 3:
                        case 5:
                            // When the main reading is in °F, columns for Data[2] and Data[4] are
                            // converted from Celsius; "----" is only given the unit.
                            if (data.Data[0].Unit == "°F")
                            {
                                if (data.Data[i - 1].DataValue != "----")
                                {
                                    lst.SubItems.Add(ChangeUnit(data.Data[i - 1].DataValue) + " °F");
                                }
                                else
                                {
                                    lst.SubItems.Add(data.Data[i - 1].DataValue + " °F");
                                }
                            }
                            else
                            {
                                lst.SubItems.Add(data.Data[i - 1].DataValue + " " + data.Data[i - 1].Unit);
                            }
                            break;
                        case 4:
                            lst.SubItems.Add(data.Data[i - 1].DataValue + " " + data.Data[i - 1].Unit);
                            break;
                        case 6:
                            // A case can show Data[1] instead of its own value: e.g. when
                            // Data[1].Unit is "FC" that column shows Data[1], otherwise Data[5].
                            if (data.Data[1].Unit == "FC")
                            {
                                lst.SubItems.Add(data.Data[1].DataValue + " " + data.Data[1].Unit);
                            }
                            else
                            {
                                lst.SubItems.Add(data.Data[i - 1].DataValue + " " + data.Data[i - 1].Unit);
                            }
                            break;
                        case 7:
                            if (data.Data[1].Unit == "dBC")
                            {
                                lst.SubItems.Add(data.Data[1].DataValue + " " + data.Data[1].Unit);
                            }
                            else
                            {
                                lst.SubItems.Add(data.Data[i - 1].DataValue + " " + data.Data[i - 1].Unit);
                            }
                            break;
                        case 8:
                            // For the listed speed units the column shows Data[0], the main
                            // reading, instead of Data[7].
                            if (data.Data[0].Unit == "km/h" || data.Data[0].Unit == "knots" || data.Data[0].Unit == "ft/min" || data.Data[0].Unit == "MPH")
                            {
                                lst.SubItems.Add(data.Data[0].DataValue + " " + data.Data[0].Unit);
                            }
                            else
                            {
                                lst.SubItems.Add(data.Data[i - 1].DataValue + " " + data.Data[i - 1].Unit);
                            }
                            break;
                        case 9:
                            if (data.Data[1].Unit == "CFM")
                            {
                                lst.SubItems.Add(data.Data[1].DataValue + " " + data.Data[1].Unit);
                            }
                            else
                            {
                                lst.SubItems.Add(data.Data[i - 1].DataValue + " " + data.Data[i - 1].Unit);
                            }
                            break;
                    }


                }
                // Takes the time from AllData, so count must not exceed AllData.Count; rebuilding
                // passes i + 1 for each stored sample.
                lst.SubItems.Add(AllData[count - 1].GetTime.ToString());
                if (Reverse)
                {
                    // Newest on top, with focus following it.
                    doubleBufferListView1.Items.Insert(0, lst);
                    doubleBufferListView1.FocusedItem = doubleBufferListView1.Items[0];
                }
                else
                {
                    doubleBufferListView1.Items.Add(lst);
                    doubleBufferListView1.FocusedItem = doubleBufferListView1.Items[doubleBufferListView1.Items.Count - 1];

                }
                doubleBufferListView1.EndUpdate();
            }
            catch (System.Exception ex)
            {
                // Any failure while building a row shows its message and stack trace.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
                System.Diagnostics.Trace.WriteLine("Form1：410 lines" + ex.Message + "\tStatus:true");
            }
        }
        /// <summary>
        /// 摄氏度和华氏度转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ChangeUnit(String data)
        {
            // Celsius to Fahrenheit, e.g. 25 becomes 25 × 1.8 + 32 = 77.0, kept to one decimal.
            // Parsing uses the thread's current culture; text that is no number, such as the
            // overload "0L", is returned as it is.
            float t;
            if (!float.TryParse(data, out t))
            {
                return data;
            }
            t = t * 1.8f + 32;
            return t.ToString("0.0");
        }
        /// <summary>
        /// 绘制曲线
        /// </summary>
        /// <param name="data"></param>
        private void DrawGraph(MultimeterData data, int count)
        {
            try
            {
                double showvalue = 0;
                for (int i = 2; i < data.datacount; i++)
                {
                    if (!data.Data[i].DataValue.Contains("L") && data.Data[i].DataValue != "----")
                    {
                        showvalue = double.Parse(data.Data[i].DataValue);
                        AllPointlist[i - 2].Add(count, showvalue, data.Data[i].DataValue + data.Data[i].Unit + "\r\n" + "Time:" + AllData[count - 1].GetTime.ToString());
                        if (showvalue > YMax)
                        {
                            YMax = showvalue;
                            mypane.YAxis.Scale.Max = YMax * 1.1;
                        }
                    }
                    else
                    {
                        mypane.YAxis.Scale.Max = mypane.YAxis.Scale.Max;

                        if (data.Data[i].DataValue.Contains("L"))
                        {
                            AllPointlist[i - 2].Add(count, 1000000000000, data.Data[i].DataValue + label7.Text + "\r\n" + "Time：" + AllData[count - 1].GetTime.ToString());
                        }

                    }
                }
                // AxisChange recomputes the scales for the new points before Refresh redraws.
                zedGraphControl1.AxisChange();
                zedGraphControl1.Refresh();
            }
            catch (System.Exception)
            {

            }

        }
        /// <summary>
        /// 获取用来显示的电阻值
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private double GetShowDatavalue(MultimeterData data)
        {
            double showvalue = 0;
            switch (data.Data[0].Unit)
            {
                case "Ω":
                    showvalue = double.Parse(data.Data[0].DataValue);
                    break;
                case "KΩ":
                    showvalue = double.Parse(data.Data[0].DataValue) * 1000;
                    break;
                case "MΩ":
                    showvalue = double.Parse(data.Data[0].DataValue) * 1000000;
                    break;
            }
            return showvalue;
        }
        /// <summary>
        /// Designer column widths, by column index, filled in the constructor.
        /// </summary>
        List<int> columns = new List<int>();
        /// <summary>
        /// Rebuilds the whole list from AllData in the new order. Nothing happens while the list or
        /// AllData is empty. Rows added by ImportListView are not in AllData, so a rebuild drops
        /// them.
        /// </summary>
        private void doubleBufferListView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (Reverse)
            {
                if (doubleBufferListView1.Items.Count > 0 && AllData.Count > 0)
                {
                    Reverse = false;
                    doubleBufferListView1.setReverse(Reverse);
                    doubleBufferListView1.Items.Clear();
                    for (int i = 0; i < AllData.Count; i++)
                    {
                        showDataToList(AllData[i], i + 1);
                    }
                }

            }
            else
            {
                if (doubleBufferListView1.Items.Count > 0 && AllData.Count > 0)
                {
                    Reverse = true;
                    doubleBufferListView1.setReverse(Reverse);
                    doubleBufferListView1.Items.Clear();
                    for (int i = 0; i < AllData.Count; i++)
                    {
                        showDataToList(AllData[i], i + 1);
                    }
                }
            }

        }

        /// <summary>
        /// Dragging a column edge is cancelled with the width kept, so widths change only through
        /// Form1_Resize.
        /// </summary>
        private void doubleBufferListView1_ColumnWidthChanging(object sender,
            ColumnWidthChangingEventArgs e)
        {
            //设置要改变为的列宽
            e.NewWidth = this.doubleBufferListView1.Columns[e.ColumnIndex].Width;
            //取消列宽改变的操作
            e.Cancel = true;

        }
        /// <summary>
        /// Also run by showData through PerformClick when the mode changes, so each log holds one
        /// mode.
        /// </summary>
        private void NewtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing AllData restarts sample numbering at 1 for the next logged sample, and
                // the Y axis follows the new values again.
                AllData.Clear();
                YMax = 0;
                // Lets ZedGraph size the Y axis again; DrawGraph's fixed maximum is reapplied only
                // when a new value exceeds YMax.
                mypane.YAxis.Scale.MaxAuto = true;
                for (int i = 0; i < AllPointlist.Count; i++)
                {
                    AllPointlist[i].Clear();
                }
                doubleBufferListView1.Items.Clear();
                zedGraphControl1.GraphPane.CurveList.Clear();
                zedGraphControl1.GraphPane.GraphObjList.Clear();
                InitializationZed();
                zedGraphControl1.AxisChange();
                zedGraphControl1.Refresh();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);

            }
        }
        /// <summary>
        /// 初始化各个参数
        /// </summary>
        private void InitializationZed()
        {
            // Nothing is built until a reading has arrived.
            if (Data != null)
            {
                mypane.CurveList.Clear();
                //设置Pane的标题
                mypane.XAxis.Title.Text = "NO.";
                mypane.YAxis.Title.Text = "Data";
                mypane.YAxis.Title.FontSpec.Angle = 90;
                mypane.Title.Text = this.Text;
                mypane.XAxis.CrossAuto = true;
                zedGraphControl1.IsShowPointValues = true;
                // Seven lists give seven curves, one per value Data[2]..Data[8]; curve order must
                // match DrawGraph's index i - 2.
                for (int i = 0; i < 7; i++)
                {
                    AllPointlist.Add(new PointPairList());
                }
                // Changes the library's default symbol size, which the curves added next take.
                Symbol.Default.Size = 2;
               mypane.AddCurve("TEMP", AllPointlist[0], Color.Red, SymbolType.Diamond);
               mypane.AddCurve("RH", AllPointlist[1], Color.Blue, SymbolType.Diamond);
               mypane.AddCurve("TYPE K", AllPointlist[2], Color.Orange, SymbolType.Diamond);
               mypane.AddCurve("LIGHT", AllPointlist[3], Color.Green, SymbolType.Diamond);
               mypane.AddCurve("SOUND", AllPointlist[4], Color.Black, SymbolType.Diamond);
               mypane.AddCurve("VEL", AllPointlist[5], Color.Yellow, SymbolType.Diamond);
               mypane.AddCurve("FLOW", AllPointlist[6], Color.Purple, SymbolType.Diamond);
                zedGraphControl1.AxisChange();
            }
        }
        /// <summary>
        /// Splits the stall's enum name at '_' and drops parts 0 and 2; e.g. a name "A_B_C_D" gives
        /// "B_D". Fewer than three parts gives "".
        /// </summary>
        private string getMode(Stalls stall)
        {
            string strstall = stall.ToString();
            string[] arr = strstall.Split('_');
            string stallmode = "";
            if (arr.Length >= 3)
            {
                List<string> strlist = new List<string>();
                strlist.AddRange(arr);
                strlist.RemoveAt(2);
                strlist.RemoveAt(0);
                for (int i = 0; i < strlist.Count; i++)
                {
                    if (i == (strlist.Count - 1))
                    {
                        stallmode += strlist[i];
                    }
                    else
                    {
                        stallmode += strlist[i] + "_";
                    }
                }
            }

            return stallmode;
        }

        /// <summary>
        /// usb监听添加方法
        /// </summary>
        private void loadUsb()
        {
            // One handler serves both insertion and removal events, with a one-second TimeSpan.
            comdata.Silabsers.USBmonitor.AddUSBEventWatcher(USBEventHandler, USBEventHandler, new TimeSpan(0, 0, 1));
        }
        /// <summary>
        /// usb事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void USBEventHandler(object sender, System.Management.EventArrivedEventArgs e)
        {
            // Only devices whose VID and PID match the device object are acted on; the event class
            // name tells plug-in from removal.
            USBControllerDevice[] Devices = USBMonitor.WhoUSBControllerDevice(e);
            foreach (USBControllerDevice device in Devices)
            {
                if (device.VID == comdata.Silabsers.Vid && device.PID == comdata.Silabsers.Pid)
                {
                    if (e.NewEvent.ClassPath.ClassName == "__InstanceCreationEvent")//插入 
                    {
                        MethodInvoker mi = () =>
                        {
                            // Looks for the port again after a plug-in.
                            comdata.InitBlePort();
                            // Ports are added only while the box is empty, so repeated events add
                            // no duplicates; the last port is selected.
                            if (comdata.Silabsers.ComList.Count > 0 && COMComboBox1.Text == "")
                            {
                                COMComboBox1.Items.AddRange(comdata.Silabsers.ComList.ToArray());
                                COMComboBox1.SelectedIndex = COMComboBox1.Items.Count - 1;
                            }
                            userDisCon = false;
                            if (comdata.Silabsers.IsConnect)
                            {
                                ConnecttoolStripButton.Text = LocRM.GetString("Disconnect");
                            }
                            else
                            {
                                ConnecttoolStripButton.Text = LocRM.GetString("Connect");
                            }

                        };
                        this.BeginInvoke(mi);
                    }
                    else if (e.NewEvent.ClassPath.ClassName == "__InstanceDeletionEvent")//移除
                    {
                        MethodInvoker mi = () =>
                        {
                            try
                            {
                                // Stops logging and empties the port list so the next plug-in
                                // fills it again.
                                time1.Stop();
                                COMComboBox1.Items.Clear();
                                if (comdata.Silabsers.IsConnect)
                                {
                                    // If it was connected the status shows reconnecting, else the
                                    // disconnected state.
                                    toolStripStatusLabel2.Text = LocRM.GetString("Reconnecting");
                                }
                                else
                                {
                                    ConnecttoolStripButton.Text = LocRM.GetString("Connect");
                                    toolStripStatusLabel2.Text = LocRM.GetString("Disconnect");
                                }
                                comdata.Silabsers.SafeDisconnect();
                            }
                            catch (System.Exception ex)
                            {
                                Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
                            }
                        };
                        this.BeginInvoke(mi);

                    }
                }
            }
        }
        /// <summary>
        /// 打开按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpentoolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Pauses logging while the dialog is open and the file is imported.
                onSave = true;
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Excel(*.xls)|*.xls";
                string filename = string.Empty;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    filename = ofd.FileName;
                    if (filename == "")
                    {
                        onSave = false;
                        return;
                    }
                    ImportListView(filename);
                }
                onSave = false;
            }
            catch (System.Exception)
            {


            }
        }
        /// <summary>
        /// 根据excel文件的数据导入listview中
        /// </summary>
        /// <param name="filename">excel文件的路径</param>
        private void ImportListView(string filename)
        {
            DataTable dt = datasave.ImportExcel(filename);
            if (dt != null)
            {
                if (dt.Columns.Count != doubleBufferListView1.Columns.Count)
                {
                    MessageBox.Show(LocRM.GetString("OpenErr"));
                }
                else
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        if (dt.Columns[j].ColumnName != doubleBufferListView1.Columns[j].Text)
                        {
                            MessageBox.Show(LocRM.GetString("OpenErr"));
                            return;
                        }
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        this.doubleBufferListView1.BeginUpdate();
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = dt.Rows[i][0].ToString();
                        for (int j = 1; j < dt.Columns.Count; j++)
                        {
                            lvi.SubItems.Add(dt.Rows[i][j].ToString());

                        }
                        this.doubleBufferListView1.Items.Add(lvi);
                        this.doubleBufferListView1.EndUpdate();
                    }
                }
            }

        }
        /// <summary>
        /// Runs only when the list has rows. The write is queued with BeginInvoke and runs after
        /// the dialog has closed; FilterIndex is 1-based and picks Excel, text or CSV in the
        /// filter's order.
        /// </summary>
        private void SavetoolStripButton_Click(object sender, EventArgs e)
        {
            if (doubleBufferListView1.Items.Count > 0)
            {
                MethodInvoker mi = null;
                onSave = true;
                var sfd = new SaveFileDialog();
                sfd.Filter = "Excel(*.xls)|*.xls|Txt(*.txt)|*.txt|CSV(*.csv)|*.csv";
                if (sfd.ShowDialog() == DialogResult.OK)
                {

                   mi= () =>
                    {
                        switch (sfd.FilterIndex)
                        {
                            case 1://execl
                                datasave.DoExport(doubleBufferListView1, sfd.FileName, this.Text + "_Data");
                                onSave = false;
                                break;
                            case 2://txt
                                datasave.SaveTxt(doubleBufferListView1, sfd.FileName);
                                onSave = false;
                                break;
                            case 3://csv
                                datasave.SaveCSV(doubleBufferListView1, sfd.FileName);
                                onSave = false;
                                break;
                        }
                        // Marks the log saved, so closing the form does not ask again.
                        isSave = true;

                        MessageBox.Show(LocRM.GetString("Savesuccessfully"));


                    };
                   BeginInvoke(mi);
                }
                else
                {
                    // A cancelled dialog resumes logging at once.
                    onSave = false;
                }
            }
        }

        private void PrinttoolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (doubleBufferListView1.Items.Count > 0)
                {
                    // Logging is paused while printing; pd_PrintPage clears onSave after the last
                    // page, and a cancelled dialog at once.
                    onSave = true;
                    //打印测试
                    pd = new PrintDocument();
                    // Printer lays out the list's rows for pd's pages.
                    print = new Printer(doubleBufferListView1, pd);
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    PrintDialog printdia = new PrintDialog();
                    // The printer and settings chosen in the dialog are the document's.
                    printdia.Document = pd;
                    printdia.AllowPrintToFile = true;//允许打印当前文档到一个文件
                    printdia.AllowCurrentPage = true;
                    printdia.AllowSomePages = true;
                    printdia.AllowSelection = true;
                    printdia.UseEXDialog = true;//打印设置显示使用windows的风格
                    printdia.PrinterSettings.Duplex = Duplex.Simplex;
                    // Preselects pages 0 to 8 as the range shown in the dialog.
                    printdia.PrinterSettings.FromPage = 0;
                    printdia.PrinterSettings.ToPage = 8;
                    printdia.PrinterSettings.PrintRange = PrintRange.SomePages;
                    if (printdia.ShowDialog() == DialogResult.OK)
                    {
                        pd.Print();
                    }
                    else
                    {
                        onSave = false;
                    }
                }
                else
                {
                    MessageBox.Show(LocRM.GetString("ListNull"));
                }
            }
            catch (System.Exception ex)
            {
                // A print that fails lets logging go on, as a cancelled one does.
                onSave = false;
                System.Diagnostics.Trace.WriteLine("Form1：875 lines" + ex.Message + "\tStatus:true");
            }
        }
        //项打印页中发出呈现页以打印的PrintDocument.PrintPage 事件引发
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.HasMorePages = print.Print(e.Graphics, this.Text);
            if (!e.HasMorePages)
            {
                MessageBox.Show(LocRM.GetString("Printsuccessfully"));
                onSave = false;
            }
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Raises FormClosing, which offers to save and then ends the process.
            Close();//this.Close(),关闭当前Form,System.Diagnotics.Process.GetCurrentProcess().Kill()关闭整个进程
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Shows the window title with the assembly's version.
            MessageBox.Show(Text + " V" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, "About");
        }

        /// <summary>
        /// The Language menu's items, in their order there, store their culture; the constructor
        /// takes it at the next start.
        /// </summary>
        private void languageItem_Click(object sender, EventArgs e)
        {
            // Order must match the Language menu: the first item stores "zh-CN", the third
            // "de-DE", the last "tr-TR".
            string[] cultures = { "zh-CN", "en-US", "de-DE", "fr-FR", "nl-NL", "it-IT", "tr-TR" };
            Properties.Settings.Default.ConfigLanguage = cultures[languageToolStripMenuItem.DropDownItems.IndexOf((ToolStripItem)sender)];
            Properties.Settings.Default.Save();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is looked up by relative path.
            Help.ShowHelp(this, "Help.chm");
        }
        #region 自动适应窗体变化
        /// <summary>
        /// LastWidth and LastHeight hold the size at the previous resize for scaling the panel
        /// labels step by step; the Defaults fields, taken in Form1_Resize's partner Form1_Load,
        /// are the basis for absolute scaling.
        /// </summary>
        double LastWidth;//记录窗体改变前宽度  
        double LastHeight;//记录窗体改变前高度  
        double DefaultsformWidth;  //默认窗体宽度
        double DefaultsformHeight;  //默认窗体高度
        double DefaultsgroupBox1Width;//DatashowgroupBox默认宽度
        double DefaultsgroupBox1Height;//DatashowgroupBox默认高度
        double DefaultsDatacurvegroupBoxHeight;//DatacurvegroupBox默认高度
        /// <summary>
        /// Group boxes and columns scale against the size at load: a width going from 800 to 1200
        /// gives 1.5, so a 300 pixel box becomes 450. Minimized is skipped. The list box takes the
        /// width left after the display box, and the curve box the height below it.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if ((this.WindowState == FormWindowState.Maximized) || (this.WindowState == FormWindowState.Normal))
            {
                double widthscale = this.Width / DefaultsformWidth;
                double heightscale = this.Height / DefaultsformHeight;
                DatashowgroupBox.Width = (int)(DefaultsgroupBox1Width * widthscale);
                DatashowgroupBox.Height = (int)(DefaultsgroupBox1Height * heightscale);
                DatalistgroupBox.Location = new System.Drawing.Point(DatashowgroupBox.Width + 18, DatashowgroupBox.Location.Y);
                DatalistgroupBox.Width = this.Width - DatashowgroupBox.Width - 46;
                DatacurvegroupBox.Width = DatashowgroupBox.Width;
                DatacurvegroupBox.Height = this.Height - DatashowgroupBox.Location.Y - DatashowgroupBox.Height - 80;
                DatacurvegroupBox.Location = new System.Drawing.Point(DatashowgroupBox.Location.X, DatashowgroupBox.Location.Y + DatashowgroupBox.Height + 6);
                // Every column but the last, the time column, is scaled.
                for (int i = 0; i < doubleBufferListView1.Columns.Count - 1; i++)
                {
                    doubleBufferListView1.Columns[i].Width = (int)(columns[i] * widthscale);
                }
                // Panel labels scale by the change since the last resize, so their positions and
                // fonts build up across resizes.
                heightscale = this.Height / LastHeight;
                widthscale = this.Width / LastWidth;
                if (heightscale != 0 && widthscale != 0)
                {
                    foreach (Control con in panel1.Controls)
                    {
                        con.Location = new System.Drawing.Point((int)(con.Location.X * widthscale), (int)(con.Location.Y * heightscale));

                        // label1 and label10 are resized and given a font half their height; the
                        // other labels only scale their font by height.
                        if (con != label1 && con != label10)
                        {
                            con.Font = new Font("songti", (float)(con.Font.Size * heightscale));//调整字体大小  
                        }
                        else
                        {
                            con.Width = (int)(con.Width * widthscale);//宽度  
                            con.Height = (int)(con.Height * heightscale);//高度 
                            con.Font = new Font("songti", con.Height / 2);//调整字体大小  
                        }
                    }
                }
                LastWidth = this.Width;
                LastHeight = this.Height;
                doubleBufferListView1.Refresh();

            }

        }
        #endregion
        /// <summary>
        /// Takes the title from the assembly name, subscribes to readings and selects the last
        /// port. Stores the load size and group box sizes that Form1_Resize divides by, so resizing
        /// is only meaningful after this.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                comdata.GetMultimeterData += new DataSendAndRead.MultimeterDataDelegate(comdata_GetMultimeterData);
                COMComboBox1.Items.AddRange(comdata.Silabsers.ComList.ToArray());
                COMComboBox1.SelectedIndex = COMComboBox1.Items.Count - 1;
                if (comdata.Silabsers.IsConnect)
                {
                    ConnecttoolStripButton.Text = LocRM.GetString("Disconnect");
                    toolStripStatusLabel2.Text = LocRM.GetString("Connected");
                }
                LastWidth = this.Width;//获取窗体的宽度  
                LastHeight = this.Height;//获取窗体的高度  
                DefaultsformWidth = this.Width;//获取窗体的宽度  
                DefaultsformHeight = this.Height;//获取窗体的高度 
                DefaultsgroupBox1Height = DatashowgroupBox.Height;
                DefaultsgroupBox1Width = DatashowgroupBox.Width;
                DefaultsDatacurvegroupBoxHeight = DatacurvegroupBox.Height;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("form:681line\t" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        private void comdata_GetMultimeterData(MultimeterData multimeterdata)
        {
            // Readings arrive off the UI thread; everything here runs queued on it.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (time1.IsStart == false)
                {
                    time1.Start(Intervals, true);//启动必须放在里面否则time1.IsStart 值始终为false
                }
                if (toolStripStatusLabel2.Text != LocRM.GetString("Connected"))
                {
                    toolStripStatusLabel2.Text = LocRM.GetString("Connected");
                }
                // Each reading replaces Data; logging copies it at time1's period, not at each
                // arrival.
                this.Data = multimeterdata;
                if (!onSave)
                {
                    showData();
                }

            }));

        }

        /// <summary>
        /// Latest reading, null until the first one arrives; read by time1_Timer and
        /// InitializationZed.
        /// </summary>
        MultimeterData Data;
        /// <summary>
        /// 显示主数据
        /// </summary>
        private void showData()
        {
            try
            {
                if (Data.Data[1].Sign == "AREA")
                {
                    label1.Text = "1111";//不显示
                }
                else
                {
                    label1.Text = Data.Data[1].DataValue;
                }
                label10.Text = Data.Data[0].DataValue;
                label5.Text = Data.Sign;
                if (Laststalls != Data.stalls || LastShowone != Data.Data[0].Unit || LastShowtwo != Data.Data[1].Unit)
                {//档位改变
                    NewtoolStripMenuItem.PerformClick();
                    Laststalls = Data.stalls;
                    LastShowone = Data.Data[0].Unit;
                    LastShowtwo = Data.Data[1].Unit;

                }
                label4.Text = Data.Data[0].Sign;
                // With "Fast" or "Slow" the weighting goes to label3 and label6 reads "Sound";
                // otherwise label6 takes the second reading's sign.
                if (Data.Data[1].Sign == "Fast" || Data.Data[1].Sign == "Slow")
                {
                    label3.Text = Data.Data[1].Sign;
                    label6.Text = "Sound";
                }
                else
                {
                    label3.Text = "";
                    label6.Text = Data.Data[1].Sign;
                }
                if (lastmode == null || lastmode == "" || label6.Text != lastmode || lastmode1 == null || lastmode1 == "" || label4.Text != lastmode1)
                {
                    NewtoolStripMenuItem.PerformClick();
                    lastmode = label6.Text;
                    lastmode1 = label4.Text;
                }
                label7.Text = Data.Data[0].Unit;
                label11.Text = Data.Data[1].Unit;
                label8.Text = "";
                label9.Text = Data.Data[0].OtherSign;
            }
            catch (System.Exception ex)
            {

                System.Diagnostics.Trace.WriteLine("Form1：363 lines" + ex.Message + "\tStatus:true");
            }


        }
        /// <summary>
        /// Values of the previous reading that showData compares to spot a mode change.
        /// </summary>
        Stalls Laststalls;
        string LastShowone;
        string LastShowtwo;
        string lastmode;
        string lastmode1;
        /// <summary>
        /// 改变连接状态
        /// </summary>
        /// <param name="b"></param>
        private void ChangeStatus(bool b)
        {
        }
        //软件连接按钮
        private void ConnecttoolStripButton_Click(object sender, EventArgs e)
        {
            if (COMComboBox1.Text != "")//有设备连接
            {
                if (ConnecttoolStripButton.Text == LocRM.GetString("Connect"))
                {
                    userDisCon = false;
                    if (!comdata.Silabsers.IsConnect)
                    {
                        comdata.Silabsers.OpenDev();
                        ConnecttoolStripButton.Text = LocRM.GetString("Disconnect");
                    }
                }
                else if (ConnecttoolStripButton.Text == LocRM.GetString("Disconnect"))
                {
                    userDisCon = true;

                    comdata.Silabsers.closeDev();
                    // The button changes back only if the device reports it is closed.
                    if (!comdata.Silabsers.IsConnect)
                    {
                        ConnecttoolStripButton.Text = LocRM.GetString("Connect");
                        toolStripStatusLabel2.Text = LocRM.GetString("Disconnect");
                    }
                }

            }
            else
            {
                MessageBox.Show(LocRM.GetString("DeviceErr"));
            }
        }

        /// <summary>
        /// Stops the USB watcher and closes the device, offers to save unsaved rows, then kills the
        /// process, so closing never returns normally. onSave is set first so no sample is logged
        /// during the prompt.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                userDisCon = true;
                comdata.Silabsers.USBmonitor.RemoveUSBEventWatcher();
                if (comdata.Silabsers.IsConnect)
                {
                    comdata.Silabsers.closeDev();
                }
                if (doubleBufferListView1.Items.Count > 0)
                {
                    if (!isSave)
                    {
                        onSave = true;
                        saveform = new SaveForm(Properties.Settings.Default.ConfigLanguage);
                        saveform.ShowInTaskbar = false;
                        if (saveform.ShowDialog() == DialogResult.OK)
                        {
                            SavetoolStripButton.PerformClick();
                            // Runs the write that the click queued with BeginInvoke before Kill.
                            Application.DoEvents();
                        }
                    }
                }
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (System.Exception ex)
            {

                System.Diagnostics.Trace.WriteLine("Form1：481 lines" + ex.Message + "\tStatus:true");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Status bar clock, refreshed by timer1 once a second.
            toolStripStatusLabel5.Text = DateTime.Now.ToString();
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
           
        }



        /// <summary>
        /// Reuses the dialog until it is disposed, so the handler is attached once per instance.
        /// </summary>
        private void SettoolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (samForm == null || samForm.IsDisposed)
                {
                    samForm = new SamplingRateFrom();
                    samForm.SamplingRate += new SamplingRateFrom.SamplingRatedelegate(samForm_SamplingRate);
                }
                samForm.ShowDialog();
            }
            catch (System.Exception ex)
            {

                System.Diagnostics.Trace.WriteLine("Form1：613 lines" + ex.Message + "\tStatus:true");
            }
        }

        /// <summary>
        /// Seconds become milliseconds: 0.5 gives 500. Zero is ignored. A running timer restarts at
        /// once; otherwise the new rate applies when the next reading starts it.
        /// </summary>
        void samForm_SamplingRate(double interval)
        {
            if (interval != 0)
            {
                Intervals = (uint)(interval * 1000);
                if (time1.IsStart == true)
                {
                    time1.Stop();
                    time1.Start(Intervals, true);
                }
            }

        }

        private void zedGraphControl1_Load(object sender, EventArgs e)
        {

        }

    }
}
