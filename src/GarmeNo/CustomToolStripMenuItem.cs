/*
 * Paints a menu item in the current skin's colors in place of the default rendering. OnPaint fills
 * the background, and if the mouse cursor is over this item in its parent strip it uses the skin's
 * window color and a highlight border. It then draws the text with each mnemonic character
 * underlined, the shortcut keys right-aligned, and a small arrow when the item has sub-items.
 * ShortcutToText supplies the shortcut's display text through the Keys type converter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace GarmeNo
{
    class CustomToolStripMenuItem:ToolStripMenuItem
    {

        public CustomToolStripMenuItem(string text)
            :base(text)
        {
        }

        public CustomToolStripMenuItem():base()
        {
        }

        /// <summary>
        /// The hover look depends only on where the cursor is right now, not on the item's Selected
        /// state, so an item selected from the keyboard is drawn plain unless the mouse is over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush b = new SolidBrush(this.BackColor);
            SolidBrush textBrush = new SolidBrush(this.ForeColor);
            
            if (!this.Enabled)
            {
                // A disabled item keeps the normal background logic and only swaps its text color
                // for the skin's gray.
                textBrush.Color = SkinInfo.CurrentSkin.GrayTextColor;
            }
            
            ToolStrip parentMenu = this.GetCurrentParent();

            // The screen cursor position is converted to the parent's client coordinates, and
            // GetItemAt returns whichever item lies under it; equality with this means the mouse
            // hovers here.
            if (this.Equals(parentMenu.GetItemAt(parentMenu.PointToClient(Cursor.Position))))
            {
                b.Color = SkinInfo.CurrentSkin.WindowColor;
                e.Graphics.FillRectangle(b, e.ClipRectangle);
                Pen p = new Pen(SkinInfo.CurrentSkin.BtnHighLightColor, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                e.Graphics.DrawRectangle(p, this.ContentRectangle);
                p.Dispose();
            }
            else
            {
                b.Color = this.BackColor;                
                e.Graphics.FillRectangle(b, e.ClipRectangle);
            }

            Font underlinetFont;

                // This font is used only for mnemonic characters and is disposed at the end
                // together with both brushes.
                underlinetFont = new Font(this.Font, FontStyle.Underline);

            // Each '&' starts a segment whose first character is the mnemonic; an empty segment,
            // from a doubled or trailing '&', has none and is skipped.
            string[] parts = this.Text.Split('&');
            // Text begins at x = 24, and start then advances by the measured width of each piece
            // as it is drawn.
            float start = 24;

            // Vertical position is the leftover height halved, in integer steps: a content height
            // of 22 with a 9-point font gives (22 - 9) / 2 = 6.
            e.Graphics.DrawString(parts[0], this.Font, textBrush, start, (this.ContentRectangle.Height - (int)this.Font.SizeInPoints) / 2);
            start += e.Graphics.MeasureString(parts[0], this.Font).Width;

            // Example: "&File" splits into "" and "File", so an empty string is drawn first, then
            // an underlined "F" followed by "ile" in the normal font.
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Length == 0) continue;
                e.Graphics.DrawString(parts[i].Substring(0, 1), underlinetFont, textBrush, start, (this.ContentRectangle.Height - (int)this.Font.SizeInPoints) / 2);
                start += e.Graphics.MeasureString(parts[i].Substring(0, 1), underlinetFont).Width;
                // The rest of the segment is drawn 3 pixels left of the measured end, which closes
                // the gap left after the underlined character.
                e.Graphics.DrawString(parts[i].Substring(1, parts[i].Length - 1), this.Font, textBrush,  start-3, (this.ContentRectangle.Height - (int)this.Font.SizeInPoints) / 2);
                start += e.Graphics.MeasureString(parts[i].Substring(1, parts[i].Length - 1), underlinetFont).Width;
            }

            if ( this.ShowShortcutKeys )
            {
                // The shortcut is right-aligned, ending 10 pixels before the content rectangle's
                // right edge.
                string shortcut = ShortcutToText( this.ShortcutKeys );
                e.Graphics.DrawString( shortcut, this.Font, textBrush, 
                    this.ContentRectangle.Width - e.Graphics.MeasureString( shortcut, this.Font ).Width - 10, ( this.ContentRectangle.Height - (int)this.Font.SizeInPoints ) / 2 );
            }

            // The three lines outline a right-pointing triangle: a vertical edge at Width - 15
            // spanning 4 pixels above and below the middle, with two sides meeting at Width - 9.
            if (this.DropDownItems.Count != 0)
            {
                Pen p = new Pen(this.ForeColor);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                e.Graphics.DrawLine(p, e.ClipRectangle.Width - 15, this.ContentRectangle.Height / 2 - 4, e.ClipRectangle.Width - 15, this.ContentRectangle.Height / 2 + 4);
                e.Graphics.DrawLine(p, e.ClipRectangle.Width - 15, this.ContentRectangle.Height / 2 - 4, e.ClipRectangle.Width - 9, this.ContentRectangle.Height / 2);
                e.Graphics.DrawLine(p, e.ClipRectangle.Width - 15, this.ContentRectangle.Height / 2 + 4, e.ClipRectangle.Width - 9, this.ContentRectangle.Height / 2);
                p.Dispose();
            }

            b.Dispose();
            textBrush.Dispose();
            underlinetFont.Dispose();

        }

        /// <summary>
        /// Keys.None yields an empty string, so nothing visible is drawn. Any other value is
        /// formatted by the Keys converter, for example Control|S as "Ctrl+S".
        /// </summary>
        internal static string ShortcutToText( Keys shortcutKeys )
        {
            if (shortcutKeys == Keys.None)
                return string.Empty;

            return 
                TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertToString( shortcutKeys );

        }

    }
}
