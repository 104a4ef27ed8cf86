using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DataToSave
{
    /// <summary>
    /// Writes the list, a header row of its column texts and then its rows, as .xls, text or CSV,
    /// and reads such an .xls back.
    /// </summary>
    public class DataSave
    {
        public void DoExport(ListView listView, string fileName, string title)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(title);
            List<string[]> rows = Rows(listView);
            for (int i = 0; i < rows.Count; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                {
                    row.CreateCell(j).SetCellValue(rows[i][j]);
                }
            }
            using (FileStream fs = File.Create(fileName))
            {
                workbook.Write(fs);
            }
        }

        /// <summary>
        /// The cells separated by tabs.
        /// </summary>
        public void SaveTxt(ListView listView, string fileName)
        {
            List<string> lines = new List<string>();
            foreach (string[] row in Rows(listView))
            {
                lines.Add(string.Join("\t", row));
            }
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }

        /// <summary>
        /// The cells separated by commas; a cell holding a comma or a quote is quoted.
        /// </summary>
        public void SaveCSV(ListView listView, string fileName)
        {
            List<string> lines = new List<string>();
            foreach (string[] row in Rows(listView))
            {
                for (int j = 0; j < row.Length; j++)
                {
                    if (row[j].Contains(",") || row[j].Contains("\""))
                    {
                        row[j] = "\"" + row[j].Replace("\"", "\"\"") + "\"";
                    }
                }
                lines.Add(string.Join(",", row));
            }
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }

        /// <summary>
        /// The first sheet of an .xls file: its first row names the columns, the others are rows.
        /// </summary>
        public DataTable ImportExcel(string fileName)
        {
            DataTable dt = new DataTable();
            using (FileStream fs = File.OpenRead(fileName))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                IRow header = sheet.GetRow(0);
                if (header == null) return dt;
                for (int j = 0; j < header.LastCellNum; j++)
                {
                    dt.Columns.Add(header.GetCell(j) == null ? "" : header.GetCell(j).ToString());
                }
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null) continue;
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        dr[j] = row.GetCell(j) == null ? "" : row.GetCell(j).ToString();
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// The header texts, then the texts of each item's subitems.
        /// </summary>
        private static List<string[]> Rows(ListView listView)
        {
            List<string[]> rows = new List<string[]>();
            string[] header = new string[listView.Columns.Count];
            for (int j = 0; j < header.Length; j++)
            {
                header[j] = listView.Columns[j].Text;
            }
            rows.Add(header);
            foreach (ListViewItem item in listView.Items)
            {
                string[] row = new string[item.SubItems.Count];
                for (int j = 0; j < row.Length; j++)
                {
                    row[j] = item.SubItems[j].Text;
                }
                rows.Add(row);
            }
            return rows;
        }
    }
}
