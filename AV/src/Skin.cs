/*
 * Colours shared by every page and popup, and the text alignment conversions the image buttons
 * use to draw their captions.
 */
using System.Drawing;

namespace AV
{
    /// <summary>
    /// The colours are public static fields rather than constants. A change made at run time is
    /// seen by every control that reads them afterwards, but not by one that has already copied the
    /// value.
    /// </summary>
    public static class Skin
    {
        public static Color GlobalTextColor = Color.FromArgb(64, 64, 64);
        public static Color LinksTextColor = Color.FromArgb(0, 102, 204);
        public static Color PopupsTextColor = Color.FromArgb(64, 64, 64);

        public static class Button
        {
            public static Color TextColor = Color.FromArgb(64, 64, 64);
            public static Color PressedTextColor = Color.Black;
            public static Color HoverTextColor = Color.FromArgb(0, 102, 204);
            public static Color DisabledTextColor = Color.Gray;
        }

        /// <summary>
        /// Uses only the column of the alignment: the three Left values give Near, the three Right
        /// values give Far, and the Center column or any unnamed value falls to Center. For
        /// example, BottomRight gives Far and TopCenter gives Center.
        /// </summary>
        public static StringAlignment ConvertContentAlignmentToHorizontalStringAlignment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    return StringAlignment.Near;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }

        /// <summary>
        /// The row counterpart of the horizontal converter: Top values give Near, Bottom values
        /// give Far, and Middle or unnamed values give Center. Used together, TopCenter becomes
        /// Center across and Near down, the pair StringFormat takes as Alignment and LineAlignment.
        /// </summary>
        public static StringAlignment ConvertContentAlignmentToVerticalStringAlignment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    return StringAlignment.Near;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }
    }
}
