/*
 * Extends PictureBox into a four-state image button. Mouse enter, leave, down, click and
 * enabled-change overrides swap the displayed Image among ImageNormal, ImageTracking, ImagePressed
 * and ImageDisabled, and OnPaint draws an optional caption on top. The private flags _hover,
 * _isClicked and _isPressed, set by the mouse overrides, decide the caption colour at paint time.
 * HoldPress keeps the pressed look after a click until the caller clears IsPressed. TextFit widens
 * the control to the measured caption whenever the text or the flag is set. The constructor
 * assigns none of the state images, so the caller must supply them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;


namespace AV.Buttons
{
    /// <summary>
    /// PictureBox control which enables using four images to represent button with four states: normal, pressed, tracking and disabled.
    /// </summary>
    [Description(
        "Button which uses image as background for each of 4 states: normal, pressed, tracking and disabled.")]
    public class ImageButton : PictureBox
    {
        #region Fields

        /// <summary>
        /// Starting colours come from Skin.Button. _altColor is the pressed-caption colour, and for
        /// buttons that are not header buttons OnPaint overwrites it with _foreColor on every
        /// paint.
        /// </summary>
        private Color _altColor = Skin.Button.PressedTextColor;
        private Color _disabledColor = Skin.Button.DisabledTextColor;
        private Color _foreColor = Skin.Button.TextColor;
        private Font _font = new Font("Trebuchet MS", 10F, FontStyle.Regular);
        private Color _hoverColor = Skin.Button.HoverTextColor;
        /// <summary>
        /// True between mouse enter and leave, but OnMouseDown and OnClick clear it, so after a
        /// press the hover colour is unused until the mouse re-enters.
        /// </summary>
        private bool _hover;
        /// <summary>
        /// True from mouse down until mouse up or click. While set, it forces the alternate caption
        /// colour.
        /// </summary>
        private bool _isClicked;
        /// <summary>
        /// Backing field for IsPressed. OnClick also clears it directly, bypassing the setter.
        /// </summary>
        private bool _isPressed;
        private bool _fitText;
        private ContentAlignment _textAlignment = ContentAlignment.MiddleCenter;
        private string _text;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Returns new ImageButton object.
        /// </summary>
        public ImageButton()
        {
            // Stretching makes every state image fill the control whatever the control's size.
            SizeMode = PictureBoxSizeMode.StretchImage;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Image to show when mouse is over control.
        /// </summary>
        [Category("Appearance")]
        [Description("Image to show when mouse is over the control.")]
        public Image ImageTracking { get; set; }

        /// <summary>
        /// Image to show when button is pressed.
        /// </summary>
        [Category("Appearance")]
        [Description("Image to show when button is pressed.")]
        public Image ImagePressed { get; set; }

        /// <summary>
        /// Image to show when button is in state of disabled.
        /// </summary>
        [Category("Appearance")]
        [Description("Image to represent button in disabled state.")]
        public Image ImageDisabled { get; set; }

        /// <summary>
        /// Image to show when button is in it's normal state.
        /// </summary>
        [Category("Appearance")]
        [Description("Image to show when button is in it's normal state.")]
        public Image ImageNormal { get; set; }

        /// <summary>
        /// Text to draw over the control.
        /// </summary>
        /// <value>The text.</value>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Text to draw over the control")]
        public override string Text
        {
            get { return _text ?? string.Empty; }
            set
            {
                _text = value;

                // Only the width follows the measured text, using TextFont plus the left and right
                // Margin. The height is left unchanged.
                if (_fitText)
                    ResizeToText();

                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]        
        [DefaultValue(false)]
        [Description("Resize control to fit text content")]
        public bool TextFit
        {
            get { return _fitText; }
            set { 
                // Turning the flag off does not restore the earlier width. The control keeps
                // whatever width the last fit gave it.
                _fitText = value;

                if(_fitText)
                    ResizeToText();

                Invalidate();
            }
        }

        /// <summary>
        /// Font used to draw text;
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Font used to draw text")]
        public Font TextFont
        {
            get { return _font; }
            set
            {
                _font = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of the control text.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Color of the text drawn in foreground.")]
        public Color TextColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Alternate color of the control text.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Color of the text while mouse is over control.")]
        public Color TextAlternateColor
        {
            get { return _altColor; }
            set
            {
                _altColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of the control text.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Color of the text drawn in foreground.")]
        public Color TextDisabledColor
        {
            get { return _disabledColor; }
            set
            {
                _disabledColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Text horizontal alignment;
        /// </summary>
        [Category("Appearance")]
        public ContentAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Defines if button behaves like header button.
        /// </summary>
        [Category("Behavior")]
        [Description("Defines if button behaves like header button.")]
        public bool HeaderButton { get; set; }

        /// <summary>
        /// Button is pressed after release of mouse button
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Button stays pressed after release of the mouse button")]
        public bool HoldPress { get; set; }

        public bool IsPressed
        {
            get { return _isPressed; }
            set
            {
                // Returning on an unchanged value skips the image swap and repaint. Setting true
                // while already pressed therefore does not replace a hover image with
                // ImagePressed.
                if (_isPressed == value)
                    return;

                _isPressed = value;
                Image = _isPressed ? ImagePressed : ImageNormal;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Raises mouse enter event.
        /// </summary>
        /// <param name="e">The relevant mouse event args</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // A disabled control keeps its current image on hover, but _hover is recorded either
            // way.
            if (Enabled)
                Image = ImageTracking;

            _hover = true;
        }

        /// <summary>
        /// Raises mouse leave event.
        /// </summary>
        /// <param name="e">The relevant mouse event args</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving shows the pressed image if a held press is active, otherwise the normal
            // image.
            if (Enabled)
                Image = _isPressed ? ImagePressed : ImageNormal;

            _hover = false;
        }

        /// <summary>
        /// Raises mouse down event.
        /// </summary>
        /// <param name="e">The relevant mouse event args</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The pressed image appears as soon as the button goes down. Clearing _hover makes the
            // caption use the alternate colour until release.
            Image = ImagePressed;
            _isClicked = true;
            _hover = false;
        }

        /// <summary>
        /// Raises mouse up event.
        /// </summary>
        /// <param name="e">The relevant mouse event args</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only the clicked flag is cleared here. The pressed image stays until OnClick or
            // OnMouseLeave replaces it.
            _isClicked = false;
        }

        /// <summary>
        /// Raises click event.
        /// </summary>
        /// <param name="e">The relevant event args</param>
        protected override void OnClick(EventArgs e)
        {
            // Going through the setter swaps to ImagePressed and repaints when the button was not
            // already pressed.
            IsPressed = true;

            // Without HoldPress the press is undone before Click handlers run, so they see
            // IsPressed false. Writing the field directly means a later IsPressed = true is not
            // swallowed by the unchanged-value check. Example: HoldPress false ends on
            // ImageNormal; HoldPress true leaves ImagePressed and IsPressed true until the caller
            // sets it false.
            if (Enabled && !HoldPress)
            {
                Image = ImageNormal;
                _isPressed = false;
            }

            // Click is raised only after the image and pressed state are settled.
            base.OnClick(e);
            _isClicked = false;
            _hover = false;
        }

        /// <summary>
        /// Raises enabled changed event.
        /// </summary>
        /// <param name="e">The relevant event args</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // With no image currently shown, the enabled change leaves the control blank, so a
            // button that never got an image is not given one here.
            if (Image == null)
                return;

            // Disabling falls back to ImageNormal when ImageDisabled is null. Enabling always
            // shows ImageNormal and leaves _isPressed as it was.
            if (Enabled)
                Image = ImageNormal;
            else if (ImageDisabled != null)
                Image = ImageDisabled;
            else
                Image = ImageNormal;
        }

        /// <summary>
        /// Raises paint event.
        /// </summary>
        /// <param name="pe">The relevant paint event args</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            //if there is no text to print, exit
            if (string.IsNullOrEmpty(_text))
                return;

            // The text box is the client rectangle shrunk by Margin. Example: a 100 by 30 client
            // with a margin of 3 on every side gives a box at (3,3) sized 94 by 24.
            RectangleF bounds = new Rectangle(
                Margin.Left, 
                Margin.Top, 
                ClientRectangle.Width - Margin.Left - Margin.Right, 
                ClientRectangle.Height - Margin.Top - Margin.Bottom
            );

            using (var path = new GraphicsPath())
            {
                // Reached only when there is text. The clip ellipse reaches past the client edges
                // so that mainly the corners are cut. Example: for a 100 by 30 client it spans x
                // from -10 to 105 and y from -5 to 30.
                path.AddEllipse(new Rectangle(-10, -5, ClientSize.Width + 15, ClientSize.Height + 5));
                Region = new Region(path);
            }

            // Because of this reset, TextAlternateColor has a visible effect only when
            // HeaderButton is true.
            if (!HeaderButton)
                _altColor = _foreColor;

            var color = _foreColor;
            // Colour priority: pressed and not hovered, or mouse held down, gives the alternate
            // colour. Hovering a header button then overrides that with the hover colour, and a
            // disabled control uses the disabled colour regardless. Example: a held-pressed header
            // button under the mouse draws in _hoverColor.
            if (_isPressed && _hover == false || _isClicked)
                color = _altColor;
            if (_hover && HeaderButton)
                color = _hoverColor;

            using (var img = new SolidBrush(Enabled ? color : _disabledColor))
            // Horizontal and vertical alignment both come from the single TextAlignment value,
            // through Skin's conversion helpers.
            using (var st = new StringFormat
                         {
                             Alignment = Skin.ConvertContentAlignmentToHorizontalStringAlignment(_textAlignment),
                             LineAlignment = Skin.ConvertContentAlignmentToVerticalStringAlignment(_textAlignment)
                         })
            {
                pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                pe.Graphics.DrawString(_text, _font, img, bounds, st);
            }
        }

        #endregion Methods

        /// <summary>
        /// Resizes the control to match text content.
        /// </summary>
        private void ResizeToText()
        {
            //resize to match the text
            Size textSize = TextRenderer.MeasureText(_text, _font);

            //we only resize width
            Width = textSize.Width + Margin.Left + Margin.Right;
        }

        /// <summary>
        /// Reports whether the text, measured with the given font, fits strictly inside the width
        /// left after Margin. It does not resize anything.
        /// </summary>
        public bool IsTextFit(Font font)
        {
            Size textSize = TextRenderer.MeasureText(_text, font);

            // Example: width 120 with margins 3 and 3 leaves 114, so text measuring 114 pixels or
            // more reports false.
            return textSize.Width < (Width - Margin.Left - Margin.Right);
        }
    }
}
