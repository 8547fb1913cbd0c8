/*
 * Stand-in for the palette side of the ComponentFactory.Krypton.Toolkit library (third-party, not on
 * NuGet): the enums and the state property chains (StateCommon.Content.ShortText.Font and the like)
 * that the window program sets. The values are only kept. Where a chain belongs to a control's
 * common or normal state, font, text colour, back colour and back image are also put on the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteMode { Global, ProfessionalSystem, Custom }
    public enum LabelStyle { NormalControl, AlternateControl }
    public enum PaletteRelativeAlign { Near, Center, Far }
    [Flags]
    public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = 15 }
    public enum PaletteImageStyle { Inherit, FormCustom1 }
    public enum InheritBool { Inherit, True, False }

    /// <summary>Base of the chain parts: the control the values go to, or null when they are only kept.</summary>
    public abstract class PaletteOwned
    {
        protected readonly Control Owner;
        protected PaletteOwned(Control owner) { Owner = owner; }

        protected void ApplyFont(Font font) { if (Owner != null && font != null) Owner.Font = font; }
        protected void ApplyFore(Color color) { if (Owner != null && !color.IsEmpty) Owner.ForeColor = color; }
        // Only opaque colours: not every control accepts a transparent background.
        protected void ApplyBack(Color color) { if (Owner != null && color.A == 255) Owner.BackColor = color; }
    }

    public class PaletteWrapLabel : PaletteOwned
    {
        private Font _font;
        private Color _textColor;
        public PaletteWrapLabel(Control owner) : base(owner) { }
        public Font Font { get { return _font ?? Owner?.Font; } set { _font = value; ApplyFont(value); } }
        public Color TextColor { get { return _textColor; } set { _textColor = value; ApplyFore(value); } }
    }

    public class PaletteBack : PaletteOwned
    {
        private Color _color1;
        private Image _image;
        public PaletteBack(Control owner) : base(owner) { }
        public Color Color1 { get { return _color1; } set { _color1 = value; ApplyBack(value); } }
        /// <summary>
        /// Color2 is only kept here, so no gradient is painted; in Krypton it is the second colour
        /// of a gradient background.
        /// </summary>
        public Color Color2 { get; set; }
        public InheritBool Draw { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        public Image Image
        {
            get { return _image; }
            set { _image = value; if (Owner != null) Owner.BackgroundImage = value; }
        }
    }

    public class PaletteBorder
    {
        /// <summary>
        /// Border values are only kept: no border, rounding or width is drawn here, whereas Krypton
        /// paints the border from them.
        /// </summary>
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public InheritBool Draw { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
        public int Rounding { get; set; }
        public int Width { get; set; }
    }

    public class PaletteContentText : PaletteOwned
    {
        private Font _font;
        private Color _color1;
        public PaletteContentText(Control owner) : base(owner) { }
        public Color Color1 { get { return _color1; } set { _color1 = value; ApplyFore(value); } }
        public Color Color2 { get; set; }
        public Font Font { get { return _font ?? Owner?.Font; } set { _font = value; ApplyFont(value); } }
        /// <summary>
        /// TextH and TextV are only kept and do not align the text, unlike in Krypton.
        /// </summary>
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteRelativeAlign TextV { get; set; }
    }

    public class PaletteContent
    {
        public PaletteContent(Control owner) { ShortText = new PaletteContentText(owner); }
        public PaletteContentText ShortText { get; }
        /// <summary>-1 in a side means not set.</summary>
        public Padding Padding { get; set; }
    }

    public class PaletteTriple
    {
        public PaletteTriple(Control owner)
        {
            Back = new PaletteBack(owner);
            Content = new PaletteContent(owner);
        }
        public PaletteBack Back { get; }
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteContent Content { get; }
    }

    public class PaletteInputControlContent : PaletteOwned
    {
        private Font _font;
        private Color _color1;
        public PaletteInputControlContent(Control owner) : base(owner) { }
        public Color Color1 { get { return _color1; } set { _color1 = value; ApplyFore(value); } }
        public Font Font { get { return _font ?? Owner?.Font; } set { _font = value; ApplyFont(value); } }
    }

    public class PaletteInputControlTriple
    {
        public PaletteInputControlTriple(Control owner)
        {
            Back = new PaletteBack(owner);
            Content = new PaletteInputControlContent(owner);
        }
        public PaletteBack Back { get; }
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteInputControlContent Content { get; }
    }

    /// <summary>The Values.Text of buttons, check boxes and radio buttons: the control's own text.</summary>
    public class ContentValues
    {
        private readonly Control _owner;
        public ContentValues(Control owner) { _owner = owner; }
        public string Text { get { return _owner.Text; } set { _owner.Text = value; } }
    }

    public class CheckBoxImages
    {
        /// <summary>
        /// These images are only kept; the control draws its standard Windows Forms glyph instead,
        /// unlike Krypton, which draws the image for each state.
        /// </summary>
        public Image CheckedNormal { get; set; }
        public Image CheckedPressed { get; set; }
        public Image CheckedTracking { get; set; }
        public Image CheckedDisabled { get; set; }
        public Image UncheckedNormal { get; set; }
        public Image UncheckedPressed { get; set; }
        public Image UncheckedTracking { get; set; }
        public Image UncheckedDisabled { get; set; }
    }

    public class RadioButtonImages : CheckBoxImages { }

    public class KryptonPaletteImages
    {
        public CheckBoxImages CheckBox { get; } = new CheckBoxImages();
    }
}
