/*
 * Static helpers that compute x or y positions for placing text, or a block of a given width, on a
 * page or inside a column. Text is measured with TextRenderer in the given font. A separate search
 * shrinks a font until a string fits a label.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DL6.DataStruct
{
    class Justify
    {
        public static float center(int pgWidth, string s, Font f)
        {
            // The subtraction runs in integers, so the halving truncates before the float
            // conversion: a page width of 101 and a text width of 50 give 25, not 25.5.
            return (pgWidth - TextRenderer.MeasureText(s, f).Width) / 2;
        }

        public static float center(int pgWidth, string s, Font f, string s2, Font f2)
        {
            int w2 = TextRenderer.MeasureText(s2, f2).Width;
            int w = TextRenderer.MeasureText(s, f).Width;
            // Centres two strings that sit side by side as one block, returning the x of the
            // first.
            return (pgWidth - (w + w2)) / 2;
        }

        public static float center(float x, float w, string s, Font f)
        {
            // Centres within a column that starts at x and has width w; because w is a float, this
            // division keeps fractions.
            return x + (w - TextRenderer.MeasureText(s, f).Width) / 2;
        }

        public static float center(int pgWidth, float w)
        {
            return (pgWidth  - w) / 2;
        }

        public static float right(float x, float w, string s, Font f)
        {
            return x + (w - TextRenderer.MeasureText(s, f).Width);
        }

        public static float leftcenter(int pgWidth, string s, Font f)
        {
            // Centres the text on the first quarter of the page: a page of 400 and text of 60 give
            // 100 - 30 = 70.
            return (pgWidth / 4) - (TextRenderer.MeasureText(s, f).Width / 2);
        }

        public static float leftcenter(int pgWidth, float w)
        {
            return (pgWidth / 4 ) - (w / 2);
        }            

        public static float vcenter(float y, string s, Font f)
        {
            // Returns a y that puts the text's vertical middle on the given y.
            return y - (TextRenderer.MeasureText(s, f).Height / 2);
        }

        public static float vcenter(float h, float y)
        {
            return (h - y) / 2;
        }

        /// <summary>
        /// Returns sz unchanged if s already fits the label's width, and stops above zero when
        /// nothing fits.
        /// </summary>
        public static float size(string s, string font, float sz, Label lbl)
        {
            float size = sz;
            Size w;
            using (Font f = new Font(font, sz)) w = TextRenderer.MeasureText(s, f);
            float labelWidth = lbl.Width;
            while (w.Width > labelWidth && size > 2)
            {
                // Steps keep the fractional part of sz: 20.25 falls to 18.25, 16.25 and so on,
                // bottoming out at 0.25.
                size -= 2;
                using (Font f = new Font(font, size)) w = TextRenderer.MeasureText(s, f);
            }
            return size;
        }

    }
}
