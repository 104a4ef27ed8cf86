using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonAnalysisMultimeter;
using DataToSave;
using Xunit;

namespace Multimeters.Tests
{
    public class RuleTests
    {
        public RuleTests()
        {
            MeterFixture.Init();
        }

        /// <summary>A reading: the float, then decimals, sign, unit and other sign.</summary>
        static byte[] Reading(float value, byte decimals, byte unit)
        {
            return BitConverter.GetBytes(value).Concat(new byte[] { decimals, 0x19, unit, 0 }).ToArray();
        }

        [Fact]
        public void AFrameSplitAcrossReadsIsCutOutAndAShortOneIsDropped()
        {
            byte[] payload = new byte[] { 0xC3, 0x04, 0, 1, 0, 1, 0, 0 }.Concat(Reading(23.5f, 1, 0x22)).ToArray();
            byte[] frame = new byte[] { 0xD5, 0x01, (byte)payload.Length, 0 }.Concat(payload).ToArray();
            MultimeterAnalysis analysis = new MultimeterAnalysis();
            List<MultimeterData> got = new List<MultimeterData>();
            analysis.DataChange += data => got.Add(data);

            analysis.AddBytes(new byte[] { 0x12, 0x34 }.Concat(frame.Take(10)).ToArray());
            Assert.Empty(got);
            analysis.AddBytes(frame.Skip(10).ToArray());
            MultimeterData first = Assert.Single(got);
            Assert.Equal(Stalls.CH_TYPE_K, first.stalls);
            Assert.Equal("Hold", first.Sign);
            Assert.Equal(new[] { "23.5", "°C", "TEMP" }, new[] { first.Data[0].DataValue, first.Data[0].Unit, first.Data[0].Sign });

            analysis.AddBytes(new byte[] { 0xD5, 0x01, 4, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
            Assert.Single(got);
            analysis.AddBytes(frame);
            Assert.Equal(2, got.Count);

            // Two frames and the start of a third in one read: each is cut out in turn.
            analysis.AddBytes(frame.Concat(frame).Concat(frame.Take(5)).ToArray());
            Assert.Equal(4, got.Count);
            analysis.AddBytes(frame.Skip(5).ToArray());
            Assert.Equal(5, got.Count);
        }

        [Fact]
        public void ReadingsFollowTheirDecimalsSpecialCodesAndUnits()
        {
            Assert.Equal("----", new ShowData(Reading(1.5f, 0xE1, 0x02)).DataValue);
            Assert.Equal("-0L", new ShowData(Reading(1.5f, 0xF0, 0x02)).DataValue);
            Assert.Equal("0.00", new ShowData(Reading(0f, 2, 0x02)).DataValue);
            Assert.Equal("0.29", new ShowData(Reading(0.29f, 2, 0x02)).DataValue);
            Assert.Equal("-1.23", new ShowData(Reading(-1.231f, 2, 0x02)).DataValue);
            Assert.Equal("mA~", new ShowData(Reading(1.5f, 1, 0x0B)).Unit);
            ShowData millivolts = new ShowData(Reading(0.5f, 0, 0x03));
            Assert.Equal("500 mV", millivolts.DataValue + " " + millivolts.Unit);
        }

        static ListView List(params string[][] rows)
        {
            ListView list = new ListView();
            foreach (string header in new[] { "NO.", "TEMP", "Time" }) list.Columns.Add(header);
            foreach (string[] row in rows) list.Items.Add(new ListViewItem(row));
            return list;
        }

        [Fact]
        public void AnXlsFileOfTheListOpensBackWithItsHeaderAndRows()
        {
            string file = Path.Combine(MeterFixture.Folder, "log.xls");
            new DataSave().DoExport(List(new[] { "1", "23.5 °C", "12/15/2026 10:00:00" }, new[] { "2", "24.8 °C", "12/15/2026 10:00:01" }), file, "Multimeters_Data");
            DataTable table = new DataSave().ImportExcel(file);
            Assert.Equal(new[] { "NO.", "TEMP", "Time" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(new object[] { "2", "24.8 °C", "12/15/2026 10:00:01" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void TextAndCsvFilesHoldTheHeaderAndRows()
        {
            ListView list = List(new[] { "1", "23.5 °C", "say \"hi\", then" });
            string txt = Path.Combine(MeterFixture.Folder, "log.txt"), csv = Path.Combine(MeterFixture.Folder, "log.csv");
            new DataSave().SaveTxt(list, txt);
            new DataSave().SaveCSV(list, csv);
            Assert.Equal(new[] { "NO.\tTEMP\tTime", "1\t23.5 °C\tsay \"hi\", then" }, File.ReadAllLines(txt));
            Assert.Equal(new[] { "NO.,TEMP,Time", "1,23.5 °C,\"say \"\"hi\"\", then\"" }, File.ReadAllLines(csv));
        }
    }
}
