/*
 * Makes tick boxes behave as option buttons: checking one clears the others, and a click on the
 * box already checked leaves it checked. Code may still clear them all (the settings dialog does
 * when heuristics are switched off).
 */
using System;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class RadioGroup
    {
        private readonly List<KryptonCheckBox> _boxes = new List<KryptonCheckBox>();

        public void AddRange(KryptonCheckBox[] boxes)
        {
            foreach (var box in boxes)
            {
                _boxes.Add(box);
                box.AutoCheck = false;
                box.Click += (s, e) => ((KryptonCheckBox)s).Checked = true;
                box.CheckedChanged += OnCheckedChanged;
            }
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            if (!((KryptonCheckBox)sender).Checked) return;
            foreach (var box in _boxes)
            {
                if (box != sender) box.Checked = false;
            }
        }
    }
}
