using System;
using System.Drawing;
using System.Windows.Forms;

namespace Multimeters
{
    /// <summary>
    /// A double-buffered ListView that draws its header, items and subitems itself; the header of
    /// the first column shows the list's order.
    /// </summary>
    public class DoubleBufferListView : ListView
    {
        private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        private bool reverse;

        public DoubleBufferListView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Mono's ListView lays out no item that is added between BeginUpdate and EndUpdate, and
        /// its painting then fails past the 16 items it has room for. Under Mono the list lays out
        /// each change at once instead; double buffering keeps it from flickering.
        /// </summary>
        public new void BeginUpdate()
        {
            if (!onMono) base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            if (!onMono) base.EndUpdate();
        }

        /// <summary>
        /// true: the newest sample first (▼); false: the oldest first (▲).
        /// </summary>
        public void setReverse(bool reverse)
        {
            this.reverse = reverse;
            Invalidate();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            string text = e.Header.Text;
            if (e.ColumnIndex == 0) text += reverse ? " ▼" : " ▲";
            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In the details view the subitems draw the whole row.
            if (View != View.Details) e.DrawDefault = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            Color fore = ForeColor;
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                fore = SystemColors.HighlightText;
            }
            else
            {
                e.DrawBackground();
            }
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
