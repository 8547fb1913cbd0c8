/*
 * Wraps one image-skinned KryptonButton in a user control and turns its clicks into one of two
 * events, chosen by a scanning flag. The caller sets IsScanning. While it is false a click raises
 * BtnClick, and while it is true the same click raises BtnClickCancel, so one button can both
 * start and cancel an operation. The control never changes IsScanning or its caption itself, so
 * whoever flips the flag must also update Text. Text, Font and TextColor read and write the inner
 * button's values directly.
 */
namespace AV.Buttons
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using AV.Properties;
    using AV.Translation;
    using ComponentFactory.Krypton.Toolkit;

    /// <summary>
    /// BtnClick is the default event because the inner button fills the whole control, so clicks
    /// reach callers through this event rather than through the inherited Click.
    /// </summary>
    [DefaultEvent("BtnClick")]
    public class Activate : UserControl
    {
        /// <summary>
        /// Handler list for BtnClickCancel. It stays null while nobody is subscribed, and btn_Click
        /// checks for that before invoking.
        /// </summary>
        private EventHandler btnClickCancelEvent;
        private EventHandler btnClickEvent;
        private IContainer components;

        private KryptonButton btn;

        public event EventHandler BtnClick
        {
            // Adds the handler without a lock. It combines the handler onto a snapshot and
            // publishes the result only if the field still holds that snapshot; otherwise it
            // retries with the value another thread stored.
            add
            {
                EventHandler expected;
                EventHandler current = this.btnClickEvent;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.btnClickEvent, updated, expected);
                }
                while (current != expected);
            }
            // Removal uses the same compare-and-swap retry. Removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                EventHandler expected;
                EventHandler current = this.btnClickEvent;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.btnClickEvent, updated, expected);
                }
                while (current != expected);
            }
        }

        public event EventHandler BtnClickCancel
        {
            // Same retry loop as BtnClick, applied to the cancel handler list.
            add
            {
                EventHandler expected;
                EventHandler current = this.btnClickCancelEvent;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.btnClickCancelEvent, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                EventHandler expected;
                EventHandler current = this.btnClickCancelEvent;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.btnClickCancelEvent, updated, expected);
                }
                while (current != expected);
            }
        }

        public Activate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handlers receive the inner KryptonButton as sender, not this control, and a null
        /// EventArgs.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // Example: with IsScanning false, only BtnClick handlers run. After the caller sets it
            // to true, the next click runs only BtnClickCancel handlers. If the chosen event has
            // no subscriber, the click is dropped.
            if (!this.IsScanning)
            {
                if (this.btnClickEvent != null)
                {
                    this.btnClickEvent(this.btn, null);
                }
            }
            else if (this.btnClickCancelEvent != null)
            {
                this.btnClickCancelEvent(this.btn, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the docked button with square, zero-width borders so only the grey state images
        /// show, plus white Trebuchet text and the Scan caption. The control and the button start
        /// at the same size, and Fill docking keeps them equal after resizing.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn = new KryptonButton();
            this.SuspendLayout();

            this.btn.Dock = DockStyle.Fill;
            this.btn.Location = new Point(0, 0);
            this.btn.Name = "btn";
            this.btn.Size = new Size(200, 0x23);
            this.btn.StateCommon.Back.ImageStyle = PaletteImageStyle.FormCustom1;
            this.btn.StateCommon.Border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
            this.btn.StateCommon.Border.Rounding = 0;
            this.btn.StateCommon.Border.Width = 0;
            this.btn.StateCommon.Content.ShortText.Color1 = Color.White;
            this.btn.StateCommon.Content.ShortText.Font = new Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btn.StateNormal.Back.Image = Resources.GreyRegister_normal;
            this.btn.StatePressed.Back.Image = Resources.GreyRegister_pressed;
            this.btn.StateTracking.Back.Image = Resources.GreyRegister_hover;
            this.btn.TabIndex = 3;
            this.btn.Values.Text = Strings.Scan;
            this.btn.Click += new EventHandler(this.btn_Click);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btn);
            this.Name = "Activate";
            this.Size = new Size(200, 0x23);
            this.ResumeLayout(false);
        }

        public override string Text
        {
            get
            {
                return this.btn.Text;
            }
            set
            {
                this.btn.Text = value;
            }
        }

        public override Font Font
        {
            get
            {
                return this.btn.StateCommon.Content.ShortText.Font;
            }
            set
            {
                // The getter reads the button's text font, so writing both keeps the base
                // control's Font equal to what is drawn and returned.
                this.btn.StateCommon.Content.ShortText.Font = value;
                base.Font = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return this.btn.StateCommon.Content.ShortText.Color1;
            }
            set
            {
                this.btn.StateCommon.Content.ShortText.Color1 = value;
            }
        }

        /// <summary>
        /// Plain flag with no change notification. It only selects which event btn_Click raises and
        /// does not change images or text.
        /// </summary>
        public bool IsScanning { get; set; }
    }
}
