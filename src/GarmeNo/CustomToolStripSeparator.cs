/*
 * Paints a menu separator in skin colors: it fills the item with its back color, then draws a
 * 2-pixel line in the skin's highlight color across the full width at half the height.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GarmeNo
{
    class CustomToolStripSeparator:ToolStripSeparator
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush b = new SolidBrush(this.BackColor);
            e.Graphics.FillRectangle(b, e.ClipRectangle);

            Pen p = new Pen( SkinInfo.CurrentSkin.BtnHighLightColor, 2);

            e.Graphics.DrawLine(p, 0, e.ClipRectangle.Height / 2, e.ClipRectangle.Width, e.ClipRectangle.Height / 2);
            b.Dispose();
            p.Dispose();

        }
    }
}
