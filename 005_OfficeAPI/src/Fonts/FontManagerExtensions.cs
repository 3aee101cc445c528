using OPI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace OfficeAPI.Fonts
{
    public static class FontManagerExtensions
    {
        /// <summary>
        /// The product's icon font is not installed, so each icon is drawn with a symbol of a
        /// common font.
        /// </summary>
        private static readonly Dictionary<FontIcon, string> Glyphs = new Dictionary<FontIcon, string>
        {
            { FontIcon.SyviRioMenu, "\u2630" },
            { FontIcon.Sync, "\u21BB" }
        };

        /// <summary>
        /// Draws the icon, centred, on a square image of the given size and colours.
        /// </summary>
        public static Image AsImage(this FontManager.Properties properties)
        {
            var image = new Bitmap(properties.Size, properties.Size);
            try
            {
                using (var graphics = Graphics.FromImage(image))
                using (var font = new Font(FontFamily.GenericSansSerif, properties.Size * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(properties.ForeColor))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    graphics.Clear(properties.BackColor);
                    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    string glyph = Glyphs.TryGetValue(properties.Icon, out string text) ? text : char.ConvertFromUtf32((int)properties.Icon);
                    graphics.DrawString(glyph, font, brush, new RectangleF(0, 0, properties.Size, properties.Size), format);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FontManagerExtensions), ex);
            }
            return image;
        }
    }
}
