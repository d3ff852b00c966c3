using System.Drawing;

namespace Evrafen
{
    /// <summary>
    /// Drawing helpers shared by the charts and controls.
    /// </summary>
    public static class Toolbox
    {
        private static Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>
        /// f's family and style at the largest point size from min to max at which sample fits
        /// area; min when none fits. It replaces f, as in F = MaxFont(..., F), and disposes it, so
        /// f must be a font of the caller's own.
        /// </summary>
        public static Font MaxFont(int min, int max, SizeF area, string sample, Font f)
        {
            int best = min;
            int lo = min + 1;
            int hi = max;
            lock (measure)
            {
                while (lo <= hi)
                {
                    int size = (lo + hi) / 2;
                    using (Font font = new Font(f.FontFamily, size, f.Style, GraphicsUnit.Point))
                    {
                        SizeF s = measure.MeasureString(sample, font);
                        if (s.Width <= area.Width && s.Height <= area.Height)
                        {
                            best = size;
                            lo = size + 1;
                        }
                        else
                            hi = size - 1;
                    }
                }
            }
            Font result = new Font(f.FontFamily, best, f.Style, GraphicsUnit.Point);
            f.Dispose();
            return result;
        }
    }
}
