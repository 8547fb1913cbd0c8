/*
 * The image-skinned push button of the pages and popups: a KryptonButton filling a user control,
 * whose clicks become BtnClick. Callers set the four state images, the caption colours and font.
 */
namespace AV.Buttons
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;

    /// <summary>
    /// BtnClick is the default event, so the designer wires it up when the control is
    /// double-clicked.
    /// </summary>
    [DefaultEvent("BtnClick")]
    public class TabSettings : UserControl
    {
        private KryptonButton btn;

        /// <summary>
        /// Raised on each click of the inner button, with that button as sender and null event
        /// args.
        /// </summary>
        public event EventHandler BtnClick;

        /// <summary>
        /// The inner button fills the whole control and draws no border or rounding. Its text
        /// colours come from the skin until ColorText or ColorTextDisabledColor are set.
        /// </summary>
        public TabSettings()
        {
            btn = new KryptonButton();
            SuspendLayout();
            btn.Dock = DockStyle.Fill;
            btn.Name = "btn";
            btn.StateCommon.Back.ImageStyle = PaletteImageStyle.FormCustom1;
            btn.StateCommon.Border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
            btn.StateCommon.Border.Rounding = 0;
            btn.StateCommon.Border.Width = 0;
            btn.StateCommon.Content.ShortText.Color1 = Skin.Button.TextColor;
            btn.StateDisabled.Content.ShortText.Color1 = Skin.Button.DisabledTextColor;
            btn.Values.Text = "";
            // The inner button receives the clicks, so they are passed on as BtnClick.
            btn.Click += (s, e) => { if (BtnClick != null) BtnClick(btn, null); };
            BackColor = Color.Transparent;
            Controls.Add(btn);
            Name = "TabSettings";
            Size = new Size(120, 30);
            ResumeLayout(false);
        }

        /// <summary>
        /// The caption lives on the inner button, so the text is read and written there.
        /// </summary>
        public override string Text
        {
            get { return btn.Text; }
            set { btn.Text = value; }
        }

        /// <summary>
        /// The font is set on the button's caption as well as the base control, because the caption
        /// draws with its own font.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                btn.StateCommon.Content.ShortText.Font = value;
                base.Font = value;
            }
        }

        public Color ColorText
        {
            get { return btn.StateCommon.Content.ShortText.Color1; }
            set { btn.StateCommon.Content.ShortText.Color1 = value; }
        }

        public Color ColorTextDisabledColor
        {
            get { return btn.StateDisabled.Content.ShortText.Color1; }
            set { btn.StateDisabled.Content.ShortText.Color1 = value; }
        }

        /// <summary>
        /// Each image property maps to one button state, so the button changes image by itself as
        /// it is hovered, pressed or disabled.
        /// </summary>
        public Image ImageNormal
        {
            get { return btn.StateNormal.Back.Image; }
            set { btn.StateNormal.Back.Image = value; }
        }

        public Image ImagePressed
        {
            get { return btn.StatePressed.Back.Image; }
            set { btn.StatePressed.Back.Image = value; }
        }

        public Image ImageTracking
        {
            get { return btn.StateTracking.Back.Image; }
            set { btn.StateTracking.Back.Image = value; }
        }

        public Image ImageDisabled
        {
            get { return btn.StateDisabled.Back.Image; }
            set { btn.StateDisabled.Back.Image = value; }
        }
    }
}
