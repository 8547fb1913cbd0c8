/*
 * Wraps a single KryptonButton in a small user control that draws nothing until the mouse is over
 * it, and re-raises its clicks as BtnClick. The button fills the control and draws no background
 * or border in its common state. Only its tracking state turns the background on, and the whole
 * control shows a hand cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;


namespace AV.Buttons
{
    [DefaultEvent("BtnClick")]
    public class CloseMinHelp : UserControl
    {
        #region Fields

        /// <summary>
        /// Handler list for BtnClick. It is null until someone subscribes.
        /// </summary>
        private EventHandler BtnClickEvent;

        private IContainer components;

        private KryptonButton button1;

        #endregion
        #region Events

        public event EventHandler BtnClick
        {
            // Lock-free add: combines onto a snapshot and stores the result only if no other
            // thread changed the field meanwhile, otherwise retries.
            add
            {
                EventHandler expected;
                EventHandler current = this.BtnClickEvent;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.BtnClickEvent, updated, expected);
                }
                while (current != expected);
            }
            // Lock-free remove with the same retry. An unknown handler leaves the list as it was.
            remove
            {
                EventHandler expected;
                EventHandler current = this.BtnClickEvent;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.BtnClickEvent, updated, expected);
                }
                while (current != expected);
            }
        }

        #endregion

        #region Konstruktor

        public CloseMinHelp()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Methods

        /// <summary>
        /// Handlers get the inner button as sender and a null EventArgs. With no subscribers the
        /// click is ignored.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (this.BtnClickEvent != null) this.BtnClickEvent(this.button1, null);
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
        /// The caption starts empty. The control and the button start at the same size, and Fill
        /// docking keeps them matched when the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new KryptonButton();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Fill;
            this.button1.Location = new Point(0, 0);
            this.button1.Name = "btn";
            this.button1.Size = new Size(0x2e, 20);
            this.button1.StateCommon.Back.Color1 = Color.Transparent;
            this.button1.StateCommon.Back.Color2 = Color.Transparent;
            this.button1.StateCommon.Back.Draw = InheritBool.False;
            this.button1.StateCommon.Back.ImageStyle = PaletteImageStyle.FormCustom1;
            this.button1.StateCommon.Border.Color1 = Color.Transparent;
            this.button1.StateCommon.Border.Color2 = Color.Transparent;
            this.button1.StateCommon.Border.Draw = InheritBool.False;
            this.button1.StateCommon.Border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
            this.button1.StateCommon.Border.Rounding = 0;
            this.button1.StateTracking.Back.Draw = InheritBool.True;
            this.button1.StateTracking.Border.Color1 = Color.Transparent;
            this.button1.StateTracking.Border.Color2 = Color.Transparent;
            this.button1.StateTracking.Border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Bottom | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
            this.button1.StateTracking.Border.Rounding = 10;
            this.button1.StateTracking.Border.Width = 20;
            this.button1.TabIndex = 1;
            this.button1.Values.Text = "";
            this.button1.Click += new EventHandler(this.btn_Click);
            // 
            // CloseMinHelp
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.button1);
            this.Cursor = Cursors.Hand;
            this.Name = "CloseMinHelp";
            this.Size = new Size(0x2e, 20);
            this.ResumeLayout(false);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Text of the button
        /// </summary>
        public override String Text
        {
            // Reads and writes the inner button's caption.
            get { return this.button1.Text; }
            set { this.button1.Text = value; }
        }
        #endregion
    }
}
