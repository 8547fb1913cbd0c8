/*
 * Wraps a red image-skinned KryptonButton in a user control whose clicks become BtnClick or
 * BtnClickCancel, depending on the caller-set IsScanning flag. Beyond Text, Font and TextColor, it
 * exposes the four state images as pass-through properties on the inner button's Krypton state
 * palettes, so callers can reskin it. The normal, pressed and hover images are assigned at
 * construction; the disabled image is left to the caller. The control never changes IsScanning or
 * the caption on its own.
 */
namespace AV.Buttons
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using AV.Properties;
    using AV.Translation;
    using ComponentFactory.Krypton.Toolkit;
    using System.Threading;

    /// <summary>
    /// BtnClick is the designer's default event. The inner button fills the control, so its clicks
    /// reach callers through this event.
    /// </summary>
    [DefaultEvent("BtnClick")]
    public class RedRegister : UserControl
    {
        private IContainer components;

        /// <summary>
        /// Cancel-click handler list; null until a handler subscribes, which btn_Click checks.
        /// </summary>
        private EventHandler btnClickCancelEvent;
        private EventHandler btnClickEvent;
        private KryptonButton btn;

        public event EventHandler BtnClick
        {
            // Adds a handler by combining onto a snapshot and swapping it in only if the field
            // still holds that snapshot, retrying after a concurrent change.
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
            // Removes with the same retry. A handler that was never added leaves the list
            // untouched.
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
            // Identical lock-free add for the cancel handler list.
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

        public RedRegister()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handlers are invoked with the inner KryptonButton as sender and a null EventArgs.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // Example: while IsScanning is false only BtnClick runs; after the caller sets it to
            // true, clicks run only BtnClickCancel. A click with no subscriber for the chosen
            // event does nothing.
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
        /// Sets up zero-width square borders so only the red state images show, white Trebuchet
        /// text and the Scan caption. The control and the button start at the same size, kept equal
        /// by Fill docking.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn = new KryptonButton();
            this.SuspendLayout();

            this.btn.Dock = DockStyle.Fill;
            this.btn.Location = new Point(0, 0);
            this.btn.Name = "btn";
            this.btn.Size = new Size(200, 0x2d);
            this.btn.StateCommon.Back.ImageStyle = PaletteImageStyle.FormCustom1;
            this.btn.StateCommon.Border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
            this.btn.StateCommon.Border.Rounding = 0;
            this.btn.StateCommon.Border.Width = 0;
            this.btn.StateCommon.Content.ShortText.Color1 = Color.White;
            this.btn.StateCommon.Content.ShortText.Font = new Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btn.StateNormal.Back.Image = Resources.RedRegister__normal;
            this.btn.StatePressed.Back.Image = Resources.RedRegister__pressed;
            this.btn.StateTracking.Back.Image = Resources.RedRegister_hover;
            this.btn.TabIndex = 3;
            this.btn.Values.Text = Strings.Scan;
            this.btn.Click += new EventHandler(this.btn_Click);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btn);
            this.Name = "RedRegister";
            this.Size = new Size(200, 0x2d);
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
                // Writing the drawn font and the base Font together keeps the getter's result and
                // the control's own Font the same.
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
        /// Each image property reads and writes the matching state palette of the inner button
        /// directly. A new image replaces the one set at construction for that state.
        /// </summary>
        public Image ImageNormal
        {
            get
            {
                return this.btn.StateNormal.Back.Image;
            }
            set
            {
                this.btn.StateNormal.Back.Image = value;
            }
        }

        public Image ImagePressed
        {
            get
            {
                return this.btn.StatePressed.Back.Image;
            }
            set
            {
                this.btn.StatePressed.Back.Image = value;
            }
        }

        public Image ImageTracking
        {
            get
            {
                return this.btn.StateTracking.Back.Image;
            }
            set
            {
                this.btn.StateTracking.Back.Image = value;
            }
        }

        /// <summary>
        /// The only state image not assigned during construction; callers set it for a distinct
        /// disabled look.
        /// </summary>
        public Image ImageDisabled
        {
            get
            {
                return this.btn.StateDisabled.Back.Image;
            }
            set
            {
                this.btn.StateDisabled.Back.Image = value;
            }
        }

        /// <summary>
        /// Read only by btn_Click to pick the event. It does not change text or images.
        /// </summary>
        public bool IsScanning { get; set; }
    }
}
