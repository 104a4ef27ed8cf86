/*
 * Decodes one frame payload from MultimeterAnalysis into a reading. The first 8 bytes are a header
 * giving the command, the stall, a count and a hold flag, and each following 8-byte block becomes
 * a ShowData. ShowData reads a float from its first four bytes, then maps the sign, unit and
 * other-sign bytes to strings, with the unit step also rescaling the float. Only after that does
 * it format the value using the decimal-position byte. A time can be attached later with SetTime,
 * and Copy gives a shallow copy that shares the readings.
 */
using System;
using System.Collections.Generic;

namespace CommonAnalysisMultimeter
{
    public class MultimeterData
    {
        /// <summary>
        /// Working copy of the payload, consumed from the front as the header and then each record
        /// are removed.
        /// </summary>
        List<byte> buffer;
        public MultimeterData(byte[] bytes)
        {
            buffer = new List<byte>();
            Data = new List<ShowData>();
            buffer.AddRange(bytes);
            // The header is read by index, so the payload needs at least 8 bytes;
            // MultimeterAnalysis drops frames with a length below 8, so its payloads meet this.
            CMD= (Command)(buffer[0]);
            stalls = (Stalls)buffer[1];
            // Stored as given but not used to bound the loop below; the record count comes from
            // the payload length alone.
            datacount = buffer[3];
            // Sign is set only for a flag of 1 and otherwise stays null.
            if (buffer[5] == 1)
            {
                Sign = "Hold";
            }
            buffer.RemoveRange(0, 8);
            // Each pass takes one 8-byte record. For example, a 28-byte payload gives the header
            // plus 2 records, and the last 4 bytes are ignored.
            while (buffer.Count >= 8)
            {
                byte[] data = new byte[8];
                buffer.CopyTo(0, data, 0, data.Length);
                buffer.RemoveRange(0, 8);
                ShowData showdata = new ShowData(data);
                Data.Add(showdata);
            }
        }

        /// <summary>
        /// Holds DateTime.MinValue until SetTime is called.
        /// </summary>
        public DateTime GetTime { get; private set; }

    

        public Stalls stalls
        {
            get;
            private set;
        }
        public int datacount
        {
            get;
            private set;
        }

        public List<ShowData> Data
        {
            get;
            private set;
        }

        public string Sign
        {
            get;
            private set;
        }

        public DisplayType displaytype
        {
            get;
            private set;
        }


        public void SetTime(DateTime time)
        {
            GetTime = time;
        }

        /// <summary>
        /// A copy with the same readings and a time of its own.
        /// </summary>
        public MultimeterData Copy()
        {
            // MemberwiseClone is shallow, so the copy shares the same Data list and ShowData
            // objects, and a change to that list shows in both; only properties set afterwards,
            // such as GetTime, differ.
            return (MultimeterData)MemberwiseClone();
        }

        public Command CMD
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// One 8-byte reading: bytes 0–3 a float, byte 4 a decimal position or status code, byte 5
    /// sign, byte 6 unit, byte 7 other sign.
    /// </summary>
    public class ShowData
    {
        /// <summary>
        /// Raw float, rescaled by getUnit before decimalPointPosition formats it.
        /// </summary>
        private float data;
        public ShowData(byte[] b)
        {
            data = bytesTofloat(b);
            getSign(b[5]);
            getUnit(b[6]);
            getOtherSign(b[7]);
            // The order matters: getUnit must rescale data before this call turns data into
            // DataValue, otherwise the text would show the unscaled number.
            decimalPointPosition(b[4]);
        }
        private float bytesTofloat(byte[] b)
        {
            // BitConverter reads the four bytes in the host's byte order.
            return BitConverter.ToSingle(b, 0);
        }
        public string DataValue { get; private set; }
        public string Sign { get; private set; }
        public string Unit { get; private set; }
        public string OtherSign { get; private set; }
        private void decimalPointPosition(byte b)
        {
            // These five codes replace the number with fixed text, so the float is not shown at
            // all.
            if (b == 0xf0 || b == 0xf1 || b == 0xff || b == 0xe0 || b == 0xe1)
            {
                if (b == 0xf0)
                {
                    DataValue = "-0L";
                }
                else if (b == 0xf1)
                {
                    DataValue = "+0L";
                }
                else if (b == 0xff)
                {
                    DataValue = "0L";
                }
                else if (b == 0xe0)
                {
                    DataValue = "";
                }
                else if (b == 0xe1)
                {
                    DataValue = "----";
                }
            }
            else
            {
                // A zero value is built as text so its decimal places still show. For example, b =
                // 2 gives "000", and mainData makes it "0.00".
                if (data == 0)
                {
                    for (int i = 0; i < b + 1; i++)
                    {
                        DataValue += "0";
                    }
                    DataValue = mainData(DataValue, b);
                }
                else
                {
                    // Rounds to b places; double.ToString drops trailing zeros and uses the
                    // current culture's separator, so 1.5 with b = 2 shows "1.5".
                    DataValue = GetN(b, data).ToString();
                }
            }
        }
        /// <summary>
        /// c#结果保留小数点位数
        /// *四舍五入
        /// </summary>
        /// <param name="n">小数点位数</param>
        /// <param name="result">原始值</param>
        /// <returns>返回的值</returns>
        public double GetN(int n, double result)
        {//先进行数据变换 小数偏移n位
            // This rounds to the nearest, halves away from zero. With n = 2, 1.239 becomes 123.9,
            // then 124, then 1.24, and -1.231 gives -1.23. A float widened to double can sit just
            // below the shown digits, as 0.29f is 0.28999..., and rounding still gives 0.29.
            result *= Math.Pow(10, n); //下面进行取整
            result = Math.Round(result, MidpointRounding.AwayFromZero); //四舍五入取整
            result /= Math.Pow(10, n); //小数偏移回去
            return result;
        }

        private void getSign(byte b)
        {
            // Codes with no case, such as 0x14 to 0x17, leave Sign null; 0x0c to 0x0e map to
            // "Auto" like 0x1.
            switch (b)
            {
                case 0x1:
                    Sign = "Auto";
                    break;
                case 0x2:
                    Sign = "Rel";
                    break;
                case 0x3:
                    Sign = "Max";
                    break;
                case 0x4:
                    Sign = "Min";
                    break;
                case 0x5:
                    Sign = "Pmax";
                    break;
                case 0x6:
                    Sign = "Pmin";
                    break;
                case 0x7:
                    Sign = "G";
                    break;
                case 0x8:
                    Sign = "H";
                    break;
                case 0x9:
                    Sign = "I";
                    break;
                case 0x0a:
                    Sign = "J";
                    break;
                case 0x0b:
                    Sign = "K";
                    break;
                case 0x0c:
                    Sign = "Auto";
                    break;
                case 0x0d:
                    Sign = "Auto";
                    break;
                case 0x0e:
                    Sign = "Auto";
                    break;
                case 0x0f:
                    Sign = "Fast";
                    break;
                case 0x10:
                    Sign = "Slow";
                    break;
                case 0x11:
                    Sign = "Avg";
                    break;
                case 0x12:
                    Sign = "Center";
                    break;
                case 0x13:
                    Sign = "-";
                    break;
                case 0x18:
                    Sign = "TYPE K";
                    break;
                case 0x19:
                    Sign = "TEMP";
                    break;
                case 0x1a:
                    Sign = "VEL";
                    break;
                case 0x1b:
                    Sign = "LIGHT";
                    break;
                case 0x1c:
                    Sign = "RH";
                    break;
                case 0x1d:
                    Sign = "FLOW";
                    break;
                case 0x1e:
                    Sign = "AREA";
                    break;
            }
        }

        private void getUnit(byte b)
        {
            // Each unit rescales the float from one base per quantity: V, mA, Hz, Ω and nF are
            // left as read, and the other units of that kind are converted from it. Unknown codes
            // leave Unit null and the value unscaled.
            switch (b)
            {
                case 0x1:
                    Unit = "KV";
                    // For example, a raw 1500 with unit 0x1 becomes 1.5 for "KV".
                    data /= 1000;
                    break;
                case 0x2:
                    Unit = "V";
                    break;
                case 0x3:
                    Unit = "mV";
                    data *= 1000;
                    break;
                case 0x4:
                    Unit = "A";
                    // Current is read as mA, so A divides by 1000 and μA multiplies by 1000.
                    data /=1000;
                    break;
                case 0x5:
                    Unit = "mA";
                    break;
                case 0x6:
                    Unit = "μA";
                    data *= 1000;
                    break;
                case 0x7:
                    Unit = "KV~";
                    data /= 1000;
                    break;
                case 0x8:
                    Unit = "V~";
                    break;
                case 0x9:
                    Unit = "mV~";
                    data *= 1000;
                    break;
                case 0x0a:
                    Unit = "A~";
                    data /= 1000;
                    break;
                case 0x0b:
                    Unit = "mA~";
                    break;
                case 0x0c:
                    Unit = "μA~";
                    data *= 1000;
                    break;
                case 0x13:
                    Unit = "MHz";
                    data /= 1000000;
                    break;
                case 0x14:
                    Unit = "KHz";
                    data /= 1000;
                    break;
                case 0x15:
                    Unit = "Hz";
                    break;
                case 0x16:
                    Unit = "MΩ";
                    data /= 1000000;
                    break;
                case 0x17:
                    Unit = "KΩ";
                    data /= 1000;
                    break;
                case 0x18:
                    Unit = "Ω";
                    break;
                case 0x19:
                    Unit = "F";
                    // Capacitance is read as nF, so F divides by 10^9; this runs in float, so very
                    // small results lose precision.
                    data /= 1000000000;
                    break;
                case 0x1A:
                    Unit = "mF";
                    data /= 1000000;
                    break;
                case 0x1B:
                    Unit = "μF";
                    data /= 1000;
                    break;
                case 0x1C:
                    Unit = "nF";
                    break;
                case 0x1D:
                    Unit = "pF";
                    data *= 1000;
                    break;
                case 0x1E:
                    Unit = "%";
                    break;
                case 0x1F:
                    Unit = "S";
                    break;
                case 0x20:
                    Unit = "@";
                    break;
                case 0x21:
                    Unit = "E";
                    break;
                case 0x22:
                    Unit = "°C";
                    break;
                case 0x23:
                    Unit = "°F";
                    break;
                case 0x24:
                    Unit = "K";
                    // K adds 273.15 to the reading, so even a raw zero reaches the rounding path
                    // in decimalPointPosition, not the zero-string path.
                    data += 273.15f;
                    break;
                case 0x25:
                    Unit = "VFD";
                    break;
                case 0x26:
                    Unit = "m/s";
                    break;
                case 0x27:
                    Unit = "km/h";
                    break;
                case 0x28:
                    Unit = "ft/min";
                    break;
                case 0x29:
                    Unit = "MPH";
                    break;
                case 0x2A:
                    Unit = "knots";
                    break;
                case 0x2B:
                    Unit = "%RH";
                    break;
                case 0x2C:
                    Unit = "dBA";
                    break;
                case 0x2D:
                    Unit = "dBC";
                    break;
                case 0x2E:
                    Unit = "kPa";
                    break;
                case 0x2F:
                    Unit = "ms";
                    break;
                case 0x30:
                    Unit = "Lux";
                    break;
                case 0x31:
                    Unit = "FC";
                    break;
                case 0x32:
                    Unit = "CMM";
                    break;
                case 0x33:
                    Unit = "CFM";
                    break;
                case 0x34:
                    Unit = "cm²";
                    break;
                case 0x35:
                    Unit = "ft²";
                    data /= 930;
                    break;
                case 0x36:
                    Unit = "in²";
                    break;
            }
        }

        private string mainData(string data, byte decimalPointPosition)
        {
            // Inserts the point decimalPointPosition characters from the right. An empty string,
            // one shorter than that, or a position of 0 is returned unchanged.
            if (!(data.Length <= 0 || data.Length < decimalPointPosition || decimalPointPosition == 0))
            {
                // For example, "000" with position 2 gets the point at index 1 and becomes "0.00".
                data = data.Insert(data.Length - decimalPointPosition, ".");
            }
            return data;
        }

        private void getOtherSign(byte b)
        {
            if (b == 3)
            {
                OtherSign = "MAX";
            }
            else if (b == 4)
            {
                OtherSign = "MIN";
            }
            else if (b == 0x11)
            {
                OtherSign = "AVG";
            }
            else
            {
                // Unlike Sign, OtherSign is never null; any byte other than 3, 4 or 0x11 gives an
                // empty string.
                OtherSign = "";
            }
        }
    }
}
