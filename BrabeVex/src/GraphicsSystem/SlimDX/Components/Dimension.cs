/*
 * Draws a linear dimension between two points into a display list: two extension lines pushed out
 * toward the text position, markers at their ends, the dimension line between them, and the
 * measured length as billboard text.
 */
using System;
using SlimDX.Direct3D9;
using SlimDX;
using System.Drawing;
using System.Globalization;

namespace BrabeVex.GraphicsSystem.SlimDX.Components
{
    public class Dimension : IComponent
    {
        private Vector3 end;
        private Vector3 textPosition;
        private Vector3 start;
        private Color color = Color.Blue;
        private int precision = 1;

        #region Accessors

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public Layer Layer { get; set; }

        public int Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        #endregion

        public Dimension(Vector3 start, Vector3 end, Vector3 textPosition)
        {
            this.start = start;
            this.end = end;
            this.textPosition = textPosition;
        }

        /// <summary>
        /// Offsets both points perpendicular to the measured line, within the plane that holds the
        /// text, by the text's distance from that line. Example: start (0,0,0), end (10,0,0), text
        /// (5,2,0) give c = (0,0,20), offset 20/10 = 2 and direction c × line normalised to
        /// (0,1,0), so the extension lines rise to y = 2. Always returns null.
        /// </summary>
        public ComponentDefinition AddTo(DisplayList displayList)
        {
            Vector3 line = end - start;
            Vector3 v = textPosition - start;
            Vector3 c = Vector3.Cross(line, v);
            float z_offset = c.Length() / line.Length();
            Vector3 cross_prov = Vector3.Cross(c, line);
            cross_prov.Normalize();
            Vector3 z = Vector3.Multiply(cross_prov, z_offset);
            Vector3 start_prov = start + z;
            Vector3 end_prov = end + z;

            displayList.AddLine(start, start_prov, color, Layer);
            displayList.AddPoint(start_prov, 5.0f, color, Layer);
            displayList.AddLine(end, end_prov, color, Layer);
            displayList.AddPoint(end_prov, 5.0f, color, Layer);
            displayList.AddLine(start_prov, end_prov, color, Layer);

            string separator_decimal = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // With precision 1, a length of 10 formats as 10.0, and trimming zeros then the
            // culture's decimal separator leaves 10; 10.50 at precision 2 becomes 10.5. Precision
            // 0 skips the trimming, so 100 keeps its zeros.
            string text = line.Length().ToString("N" + precision);
            if (precision > 0)
                text = text.TrimEnd('0').TrimEnd(separator_decimal[0]);

            displayList.AddBillboardText(text,
            textPosition, 0.2f, color, DrawTextFormat.Center | DrawTextFormat.VerticalCenter, Layer);

            return null;
        }
    }
}
