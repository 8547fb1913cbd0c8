/*
 * Provides a borderless black form at half opacity that covers a parent form's client area. It
 * stays aligned by recomputing its position and size every time the parent moves or resizes.
 */
using System.Windows.Forms;


namespace AV
{
    #region Using directives

    using System;
    using System.Drawing;

    #endregion

    public class DimForm : Form
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion
        #region Constructors

        public DimForm(Form parent)
        {
            this.InitializeComponent();
            this.Size = parent.ClientSize;
            // PointToScreen(Point.Empty) gives the screen position of the parent's client origin,
            // so the overlay leaves the parent's title bar and borders uncovered. Manual start
            // position keeps this location when the form is shown.
            this.Location = parent.PointToScreen(Point.Empty);
            // Both events go to AdjustPosition, which treats the sender as the parent Form.
            parent.Move      += this.AdjustPosition;
            parent.SizeChanged += this.AdjustPosition;
            this.Disposed += (s, e) =>
            {
                parent.Move      -= this.AdjustPosition;
                parent.SizeChanged -= this.AdjustPosition;
            };
        }
        #endregion
        #region Methods

        void AdjustPosition(object sender, EventArgs e)
        {
            // Position and size are recomputed from the parent each time rather than offset, so
            // any sequence of moves and resizes ends with the overlay over the current client
            // area.
            Form parent = sender as Form;
            this.Location = parent.PointToScreen(Point.Empty);
            this.ClientSize = parent.ClientSize;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support -
        /// do not use the code editor to modify the contents of this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = Color.Black;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DimForm";
            this.Opacity = 0.5;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DimForm";
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
