using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Multimeters
{
    /// <summary>
    /// Draws the title, the list's header and its rows within the margins of the document's page.
    /// </summary>
    public class Printer
    {
        private ListView listView;
        private PrintDocument document;
        private int row;

        public Printer(ListView listView, PrintDocument document)
        {
            this.listView = listView;
            this.document = document;
        }

        /// <summary>
        /// Returns true only when rows are left over for another page, which the next call goes on
        /// from.
        /// </summary>
        public bool Print(Graphics g, string title)
        {
            // Draws in points, the unit that Mono's printing draws text in whatever the page unit;
            // the page settings are in hundredths of an inch. The paper's size, as Mono's Bounds
            // already leaves out the margins.
            g.PageUnit = GraphicsUnit.Point;
            const float toPoints = 0.72f;
            PageSettings page = document.DefaultPageSettings;
            float pageWidth = page.Landscape ? page.PaperSize.Height : page.PaperSize.Width;
            float pageHeight = page.Landscape ? page.PaperSize.Width : page.PaperSize.Height;
            float left = page.Margins.Left * toPoints;
            float top = page.Margins.Top * toPoints;
            float width = (pageWidth - page.Margins.Left - page.Margins.Right) * toPoints;
            float bottom = (pageHeight - page.Margins.Bottom) * toPoints;
            using (Font titleFont = new Font(listView.Font.FontFamily, 14, FontStyle.Bold))
            using (Font font = new Font(listView.Font.FontFamily, 9))
            {
                g.DrawString(title, titleFont, Brushes.Black, left, top);
                float y = top + titleFont.GetHeight(g) * 2;
                float lineHeight = font.GetHeight(g) + 6;
                float total = 0;
                foreach (ColumnHeader column in listView.Columns) total += column.Width;
                float scale = width / total;
                y = DrawRow(g, font, left, y, lineHeight, scale, null);
                while (row < listView.Items.Count && y + lineHeight <= bottom)
                {
                    y = DrawRow(g, font, left, y, lineHeight, scale, listView.Items[row]);
                    row++;
                }
                return row < listView.Items.Count;
            }
        }

        /// <summary>
        /// Draws the header when item is null, else the item's cells, each in a box as wide as its
        /// column on the page; returns the next row's top.
        /// </summary>
        private float DrawRow(Graphics g, Font font, float x, float y, float lineHeight, float scale, ListViewItem item)
        {
            for (int j = 0; j < listView.Columns.Count; j++)
            {
                float w = listView.Columns[j].Width * scale;
                string text = item == null ? listView.Columns[j].Text : (j < item.SubItems.Count ? item.SubItems[j].Text : "");
                g.DrawRectangle(Pens.Black, x, y, w, lineHeight);
                g.DrawString(text, font, Brushes.Black, new RectangleF(x + 2, y + 3, w - 4, lineHeight - 3));
                x += w;
            }
            return y + lineHeight;
        }
    }
}
