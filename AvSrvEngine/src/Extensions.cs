/*
 * The extension list of real-time protection: checked entries are scanned, unchecked ones are
 * skipped. ToString gives one line, such as ".EXE;-.TXT" (a '-' marks an unchecked entry), that
 * the string constructor reads back and a Settings file keeps as one value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AvSrvEngine
{
    [Serializable]
    public class Extension
    {
        public string Name { get; set; }
        public bool Checked { get; set; }

        public Extension(string name)
        {
            Name = name;
            Checked = true;
        }
    }

    [Serializable]
    public class Extensions
    {
        private static readonly string[] Defaults =
        {
            ".EXE", ".DLL", ".COM", ".SCR", ".SYS", ".PIF", ".CPL", ".OCX", ".BAT", ".CMD", ".VBS", ".JS",
            ".WSF", ".HTA", ".PS1", ".JAR", ".MSI", ".LNK", ".DOC", ".DOCM", ".XLS", ".XLSM", ".PPT",
            ".PDF", ".RTF", ".HTM", ".HTML", ".ZIP", ".RAR", ".7Z", ".CAB"
        };

        public List<Extension> Items { get; private set; }

        public Extensions()
        {
            Items = Defaults.Select(n => new Extension(n)).ToList();
        }

        /// <summary>
        /// Reads the text ToString writes; null (no stored value) gives the default list.
        /// </summary>
        public Extensions(string text) : this()
        {
            if (text == null) return;
            Items = text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new Extension(s.TrimStart('-')) { Checked = !s.StartsWith("-") }).ToList();
        }

        public override string ToString()
        {
            return String.Join(";", Items.Select(e => (e.Checked ? "" : "-") + e.Name));
        }

        /// <summary>
        /// Names of the checked entries (true) or of the unchecked ones (false).
        /// </summary>
        public string[] ToStringArray(bool isChecked)
        {
            return Items.Where(e => e.Checked == isChecked).Select(e => e.Name).ToArray();
        }

        public override bool Equals(object obj)
        {
            var other = obj as Extensions;
            return other != null && ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
