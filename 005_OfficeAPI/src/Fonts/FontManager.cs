using System;
using System.Drawing;

namespace OfficeAPI.Fonts
{
    public static class FontManager
    {
        /// <summary>
        /// How an icon is drawn: its colours and its size in pixels (square).
        /// </summary>
        public class Properties
        {
            public Properties(FontIcon icon)
            {
                Icon = icon;
                BackColor = Color.Transparent;
                ForeColor = Color.Black;
                Size = 32;
            }

            public FontIcon Icon { get; }
            public Color BackColor { get; set; }
            public Color ForeColor { get; set; }
            public int Size { get; set; }
        }

        /// <summary>
        /// Darkens (correction below 0) or lightens (above 0) a colour; correction goes from -1
        /// to 1.
        /// </summary>
        public static Color ChangeColorBrightness(this Color color, float correction)
        {
            float red = color.R;
            float green = color.G;
            float blue = color.B;
            if (correction < 0)
            {
                correction = 1 + correction;
                red *= correction;
                green *= correction;
                blue *= correction;
            }
            else
            {
                red = (255 - red) * correction + red;
                green = (255 - green) * correction + green;
                blue = (255 - blue) * correction + blue;
            }
            return Color.FromArgb(color.A, (int)Math.Round(red), (int)Math.Round(green), (int)Math.Round(blue));
        }
    }
}
