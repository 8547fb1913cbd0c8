/*
 * Stand-in for the controls of the ComponentFactory.Krypton.Toolkit library (third-party, not on
 * NuGet): thin subclasses of the Windows Forms controls with only the members the window program
 * uses. A drop button opens its ContextMenuStrip when clicked. The context-menu components only
 * hold their items; the project never shows them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonWrapLabel : Label
    {
        /// <summary>Sizes itself to its text by default (the designer code writes AutoSize = false where it isn't).</summary>
        public KryptonWrapLabel()
        {
            AutoSize = true;
            StateCommon = new PaletteWrapLabel(this);
            StateDisabled = new PaletteWrapLabel(null);
        }
        public PaletteWrapLabel StateCommon { get; }
        public PaletteWrapLabel StateDisabled { get; }
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            StateCommon = new PaletteTriple(this);
            StateNormal = new PaletteTriple(this);
            // The pressed, tracking, disabled and default-override states have no owner, so what
            // is set on them is only kept and the button never changes its look with its state,
            // unlike Krypton, which draws each state from its own values.
            StatePressed = new PaletteTriple(null);
            StateTracking = new PaletteTriple(null);
            StateDisabled = new PaletteTriple(null);
            OverrideDefault = new PaletteTriple(null);
            Values = new ContentValues(this);
        }
        public PaletteTriple StateCommon { get; }
        public PaletteTriple StateNormal { get; }
        public PaletteTriple StatePressed { get; }
        public PaletteTriple StateTracking { get; }
        public PaletteTriple StateDisabled { get; }
        public PaletteTriple OverrideDefault { get; }
        public ContentValues Values { get; }
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonDropButton : KryptonButton
    {
        /// <summary>
        /// Only kept: here the whole button opens the menu, while Krypton's drop button with
        /// Splitter set opens it only from its arrow part.
        /// </summary>
        public bool Splitter { get; set; }

        /// <summary>A click drops the attached ContextMenuStrip below the button.</summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ContextMenuStrip?.Show(this, new Point(0, Height));
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            StateCommon = new PaletteContent(this);
            Values = new ContentValues(this);
        }
        public CheckBoxImages Images { get; } = new CheckBoxImages();
        public LabelStyle LabelStyle { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteContent StateCommon { get; }
        public ContentValues Values { get; }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton() { Values = new ContentValues(this); }
        public RadioButtonImages Images { get; } = new RadioButtonImages();
        public PaletteMode PaletteMode { get; set; }
        public ContentValues Values { get; }
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox()
        {
            StateCommon = new PaletteInputControlTriple(this);
            StateDisabled = new PaletteInputControlTriple(null);
        }
        public PaletteMode PaletteMode { get; set; }
        public PaletteInputControlTriple StateCommon { get; }
        public PaletteInputControlTriple StateDisabled { get; }
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
        public KryptonNumericUpDown() { StateCommon = new PaletteInputControlTriple(this); }
        public PaletteMode PaletteMode { get; set; }
        public PaletteInputControlTriple StateCommon { get; }
    }

    /// <summary>A thin border line between parts of a form.</summary>
    public class KryptonBorderEdge : Control { }

    public class KryptonPalette : Component
    {
        public KryptonPalette() { }
        public KryptonPalette(IContainer container) { container?.Add(this); }
        public KryptonPaletteImages Images { get; } = new KryptonPaletteImages();
    }

    public abstract class KryptonContextMenuItemBase : Component { }

    public class KryptonContextMenuCollection : List<KryptonContextMenuItemBase> { }

    public class KryptonContextMenu : Component
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public string Text { get; set; }
    }
}
