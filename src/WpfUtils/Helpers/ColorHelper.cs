namespace WpfUtils.Helpers
{
    using System.Windows.Media;

    /// <summary>
    ///     Помощник по работе с цветом.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        ///     Получить объект типа цвет из числа с RGB-форматом.
        /// </summary>
        public static Color RgbToColor(int color)
        {
            // Red is the lowest byte, then green, then blue, so 0x0000FF gives pure red. The top
            // byte is ignored and alpha is 255.
            var r = (byte) color;
            var g = (byte) (color >> 8);
            var b = (byte) (color >> 16);

            return Color.FromRgb(r, g, b);
        }

        /// <summary>
        ///     Получить объект типа цвет из числа с ARGB-форматом.
        /// </summary>
        public static Color ArgbToColor(int color)
        {
            // The layout is 0xAABBGGRR: alpha in the top byte and red in the lowest, the same
            // channel order as RgbToColor.
            var r = (byte) (color);
            var g = (byte) (color >> 8);
            var b = (byte) (color >> 16);
            var a = (byte) (color >> 24);

            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        ///     Получить число с ARGB-форматом из объекта типа цвет.
        /// </summary>
        public static int FromColorToArgb(Color color)
        {
            // Inverse of ArgbToColor. Alpha of 128 or more sets the sign bit, so opaque white
            // gives -1.
            return color.R | (color.G << 8) | (color.B << 16) | (color.A << 24);
        }

        /// <summary>
        ///     Получить число с RGB-форматом из объекта типа цвет.
        /// </summary>
        public static int FromColorToRgb(Color color)
        {
            // Alpha is dropped, so this round-trips with RgbToColor only for opaque colors.
            return color.R | (color.G << 8) | (color.B << 16);
        }

        /// <summary>
        ///     Получить значение оттенка HSV цвета.
        /// </summary>
        public static float GetHue(this Color c)
        {
            // Alpha does not affect the result. Hue is in degrees, from 0 up to 360.
            var color = System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);

            return color.GetHue();
        }

        /// <summary>
        ///     Получить значение яркости HSV цвета.
        /// </summary>
        public static float GetBrightness(this Color c)
        {
            // System.Drawing computes this as the mean of the largest and smallest channel, from 0
            // to 1.
            var color = System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);

            return color.GetBrightness();
        }

        /// <summary>
        ///     Получить значение насыщенности HSV цвета.
        /// </summary>
        public static float GetSaturation(this Color c)
        {
            var color = System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);

            return color.GetSaturation();
        }
    } // class
}
