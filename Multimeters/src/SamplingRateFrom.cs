using System;
using System.Resources;
using System.Windows.Forms;

namespace Multimeters
{
    /// <summary>
    /// Asks for the sampling interval in seconds and raises SamplingRate on OK.
    /// </summary>
    public class SamplingRateFrom : Form
    {
        public delegate void SamplingRatedelegate(double interval);
        public event SamplingRatedelegate SamplingRate;
        private NumericUpDown intervalUpDown;

        public SamplingRateFrom()
        {
            ResourceManager LocRM = new ResourceManager("Multimeters.WinFormStrings", typeof(SamplingRateFrom).Assembly);
            Text = LocRM.GetString("SamplingRate");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 90);
            Label label = new Label { Text = LocRM.GetString("SamplingRate"), Location = new System.Drawing.Point(12, 15), AutoSize = true };
            intervalUpDown = new NumericUpDown { Location = new System.Drawing.Point(150, 12), Width = 95, DecimalPlaces = 1, Increment = 0.5m, Minimum = 0.1m, Maximum = 3600, Value = 1 };
            Button ok = new Button { Text = LocRM.GetString("OK"), Location = new System.Drawing.Point(89, 52), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LocRM.GetString("Cancel"), Location = new System.Drawing.Point(170, 52), DialogResult = DialogResult.Cancel };
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { label, intervalUpDown, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (SamplingRate != null)
            {
                SamplingRate((double)intervalUpDown.Value);
            }
        }
    }
}
