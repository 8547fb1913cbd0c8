/*
 * Builds the parts the small pop-ups share, with the look the designer-made pop-ups give them
 * (PopUnquarantine, popExtensions): a borderless form on a stretched background picture that is
 * dragged by its background, white Trebuchet labels in the skin colour, the image buttons and tick
 * boxes, and the transparent close hot-spot in the top right corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Buttons;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    internal static class PopLayout
    {
        /// <summary>
        /// Sizes are given at 96 DPI with DPI scaling, so the pixel numbers callers pass grow on
        /// high-DPI screens. ClientSize excludes any border, and with no border the background
        /// picture stretches over the whole given size.
        /// </summary>
        public static void Form(Form form, Image background, int width, int height)
        {
            form.AutoScaleDimensions = new SizeF(96F, 96F);
            form.AutoScaleMode = AutoScaleMode.Dpi;
            form.BackgroundImage = background;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.ClientSize = new Size(width, height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = form.GetType().Name;
            // Only mouse moves over the form's own surface reach this handler, not moves over its
            // child controls. Each one passes the form's handle and the cursor position to
            // Window.Move.
            form.MouseMove += (s, e) => Window.Move(form.Handle, e.X, e.Y);
        }

        public static KryptonWrapLabel Label(Control parent, string text, int x, int y, int width, int height, float size = 10F, bool bold = false)
        {
            var font = new Font("Trebuchet MS", size, bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point, 238);
            // AutoSize is off and AutoEllipsis is on, so text wider than the given box is cut
            // short instead of growing the label. The label is returned so callers can change its
            // text later.
            var label = new KryptonWrapLabel
            {
                AutoEllipsis = true, AutoSize = false, Font = font, ForeColor = Color.White, Text = text,
                Location = new Point(x, y), Size = new Size(width, height), TextAlign = ContentAlignment.MiddleLeft
            };
            // The same font is set on the control and in StateCommon, so the label keeps the
            // requested size and weight in both places.
            label.StateCommon.Font = font;
            label.StateCommon.TextColor = Skin.GlobalTextColor;
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// The height is fixed at 25 and the width defaults to 100. The handler goes on BtnClick,
        /// the event the other pop-ups' buttons also use.
        /// </summary>
        public static TabSettings Button(Control parent, string text, int x, int y, EventHandler click, int width = 100)
        {
            var button = new TabSettings
            {
                ColorText = Color.Black,
                Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, 204),
                ImageDisabled = Properties.Resources.TabSettings_Disabled,
                ImageNormal = Properties.Resources.Btn_tabSettings__normal,
                ImagePressed = Properties.Resources.Btn_tabSettings__pressed,
                ImageTracking = Properties.Resources.Btn_tabSettings_hover,
                Location = new Point(x, y), Size = new Size(width, 25), Text = text
            };
            button.BtnClick += click;
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// A tick box; radio set to true gives it the round pictures of the option boxes.
        /// </summary>
        public static KryptonCheckBox Check(Control parent, string text, int x, int y, int width, bool radio = false)
        {
            var box = new KryptonCheckBox
            {
                AutoSize = false, Location = new Point(x, y), Size = new Size(width, 22), Text = text,
                LabelStyle = LabelStyle.NormalControl, PaletteMode = PaletteMode.Global
            };
            box.Values.Text = text;
            // One picture serves the normal, pressed and tracking states, so a box does not change
            // look on hover or press. Only the disabled state has its own picture.
            box.Images.CheckedNormal = box.Images.CheckedPressed = box.Images.CheckedTracking = radio ? Properties.Resources.radio_checked : Properties.Resources.tick_checked;
            box.Images.UncheckedNormal = box.Images.UncheckedPressed = box.Images.UncheckedTracking = radio ? Properties.Resources.radio_unchecked : Properties.Resources.tick_unchecked;
            box.Images.CheckedDisabled = radio ? Properties.Resources.radio_checked_disabled : Properties.Resources.tick_checked_disabled;
            box.Images.UncheckedDisabled = radio ? Properties.Resources.radio_unchecked_disabled : Properties.Resources.tick_unchecked_disabled;
            box.StateCommon.ShortText.Color1 = Skin.GlobalTextColor;
            box.StateCommon.ShortText.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            parent.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The position is taken from form.ClientSize, so this must run after PopLayout.Form has
        /// set the size. For a form 500 wide, x = 500 − 45 = 455, which puts a 45 × 20 hot-spot
        /// flush in the top right corner.
        /// </summary>
        public static CloseMin CloseX(Form form, EventHandler click)
        {
            var close = new CloseMin
            {
                BackColor = Color.Transparent, Cursor = Cursors.Hand,
                Location = new Point(form.ClientSize.Width - 45, 0), Size = new Size(45, 20)
            };
            close.BtnClick += click;
            form.Controls.Add(close);
            return close;
        }
    }
}
