/*
 * Wraps a green image-skinned KryptonButton in a user control that routes each click to one of two
 * events by a caller-owned flag. When IsScanning is false a click raises BtnClick, and when it is
 * true it raises BtnClickCancel. The control never sets the flag or changes its caption, so the
 * caller must keep Text in step with IsScanning. Text, Font and TextColor pass straight through to
 * the inner button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AV.Properties;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;

namespace AV.Buttons
{
    /// <summary>
    /// Makes BtnClick the event a designer wires by default. Clicks land on the inner button that
    /// fills the control and come out through BtnClick.
    /// </summary>
    [DefaultEvent("BtnClick")]
    public class Green : UserControl
    {
        /// <summary>
        /// Cancel-click handler list; null while there are no subscribers.
        /// </summary>
        private EventHandler btnClickCancelEvent;
        private EventHandler btnClickEvent;
        private IContainer components;

        private KryptonButton btn;

        public event EventHandler BtnClick
        {
            // Compare-and-swap loop: builds the new list from a snapshot and retries if another
            // thread replaced the field before the swap.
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
            // Removal follows the same retry pattern. Removing an absent handler changes nothing.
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
            // Same lock-free loop, for the cancel handler list.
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

        public Green()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sender is the inner button, not this control, and EventArgs is null.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // Example: IsScanning true, with handlers on both events, means only BtnClickCancel
            // fires. Without a handler for the selected event nothing happens.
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
        /// Configures the green normal, pressed and hover images, zero-width square borders, white
        /// Trebuchet caption and Scan text. The control and the button start at the same size.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn = new KryptonButton();
            this.SuspendLayout();

            this.btn.Dock = DockStyle.Fill;
            this.btn.Location = new Point(0, 0);
            this.btn.Name = "btn";
            this.btn.Size = new Size(0xbc, 0x2d);
            this.btn.StateCommon.Back.ImageStyle = PaletteImageStyle.FormCustom1;
            this.btn.StateCommon.Border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
            this.btn.StateCommon.Border.Rounding = 0;
            this.btn.StateCommon.Border.Width = 0;
            this.btn.StateCommon.Content.ShortText.Color1 = Color.White;
            this.btn.StateCommon.Content.ShortText.Font = new Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btn.StateNormal.Back.Image = Resources.green_normal;
            this.btn.StatePressed.Back.Image = Resources.green_pressed;
            this.btn.StateTracking.Back.Image = Resources.green_hover;
            this.btn.TabIndex = 3;
            this.btn.Values.Text = Strings.Scan;
            this.btn.Click += new EventHandler(this.btn_Click);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btn);
            this.Name = "Green";
            this.Size = new Size(0xbc, 0x2d);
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
                // Setting both the drawn font and the base Font keeps the value the getter returns
                // equal to the control's own Font.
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
        /// Only read by btn_Click. Setting it changes neither the look nor the text.
        /// </summary>
        public bool IsScanning { get; set; }
    }
}
