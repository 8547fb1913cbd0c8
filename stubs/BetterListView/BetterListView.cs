/*
 * Stand-in for the ComponentOwl.BetterListView control library (third-party, not on NuGet): a
 * BetterListView over the Windows Forms ListView in Details view once a column is added (before
 * that in List view: like the real control, a list without columns shows one row per item, where
 * Mono's Details view draws none), with only the members the window program uses. Its item,
 * column and sub-item collections are views over the base control's own collections (under Mono a
 * subclassed ListView collection keeps a private list the control never sees). A sub-item made
 * from an image keeps the image but shows an empty cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public enum BetterListViewCheckBoxes { None, CheckBox, Enabled, TwoState, Ballots }
    public enum BetterListViewHeaderStyle { None, Nonclickable, Sortable }
    public enum BetterListViewView { Details }
    public enum BetterListViewScrollBarDisplayMode { Default, Hide }
    public enum BetterListViewSortedColumnsRowsHighlight { Default, ShowAlways }
    public enum TextAlignmentHorizontal { Left, Center, Right }

    public delegate void BetterListViewItemCheckedEventHandler(object sender, BetterListViewItemCheckedEventArgs eventArgs);
    public delegate void BetterListViewCheckedItemsChangedEventHandler(object sender, BetterListViewCheckedItemsChangedEventArgs eventArgs);
    public delegate void BetterListViewSelectedItemsChangedEventHandler(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs);
    public delegate void BetterListViewItemSelectionChangedEventHandler(object sender, BetterListViewItemSelectionChangedEventArgs eventArgs);

    public class BetterListViewItemCheckedEventArgs : EventArgs
    {
        public BetterListViewItemCheckedEventArgs(BetterListViewItem item) { Item = item; }
        public BetterListViewItem Item { get; }
    }

    public class BetterListViewItemSelectionChangedEventArgs : EventArgs
    {
        public BetterListViewItemSelectionChangedEventArgs(BetterListViewItem item, bool isSelected) { Item = item; IsSelected = isSelected; }
        public BetterListViewItem Item { get; }
        public bool IsSelected { get; }
    }

    public class BetterListViewCheckedItemsChangedEventArgs : EventArgs { }
    public class BetterListViewSelectedItemsChangedEventArgs : EventArgs { }

    public class BetterListView : ListView, ISupportInitialize
    {
        private BetterListViewCheckBoxes _checkBoxes;
        private BetterListViewHeaderStyle _headerStyle = BetterListViewHeaderStyle.Sortable;

        public BetterListView() { base.View = System.Windows.Forms.View.List; }

        public new event BetterListViewItemCheckedEventHandler ItemChecked;
        public event BetterListViewCheckedItemsChangedEventHandler CheckedItemsChanged;
        public event BetterListViewSelectedItemsChangedEventHandler SelectedItemsChanged;
        public new event BetterListViewItemSelectionChangedEventHandler ItemSelectionChanged;

        public new BetterListViewItemCollection Items { get { return new BetterListViewItemCollection(base.Items); } }
        public new BetterListViewColumnHeaderCollection Columns { get { return new BetterListViewColumnHeaderCollection(base.Columns); } }

        /// <summary>Snapshots, so they can be handed to Items.RemoveRange.</summary>
        public new List<BetterListViewItem> CheckedItems { get { return base.CheckedItems.OfType<BetterListViewItem>().ToList(); } }
        public new List<BetterListViewItem> SelectedItems { get { return base.SelectedItems.OfType<BetterListViewItem>().ToList(); } }

        public new BetterListViewCheckBoxes CheckBoxes
        {
            get { return _checkBoxes; }
            set { _checkBoxes = value; base.CheckBoxes = value != BetterListViewCheckBoxes.None; }
        }

        public new BetterListViewHeaderStyle HeaderStyle
        {
            get { return _headerStyle; }
            set
            {
                _headerStyle = value;
                base.HeaderStyle = value == BetterListViewHeaderStyle.None ? ColumnHeaderStyle.None
                    : value == BetterListViewHeaderStyle.Sortable ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.Nonclickable;
            }
        }

        /// <summary>
        /// View always reads back Details and any value set switches the base to Details, even
        /// while the base still shows List view before a column is added; the library's control
        /// reports and uses the view it was given.
        /// </summary>
        public new BetterListViewView View { get { return BetterListViewView.Details; } set { base.View = System.Windows.Forms.View.Details; } }
        public ImageList ImageList { get { return SmallImageList; } set { SmallImageList = value; } }
        /// <summary>
        /// These four properties are only stored and change nothing on screen here, whereas in the
        /// library they set the column-header and group fonts, the scroll-bar display and the
        /// highlighting of sorted columns.
        /// </summary>
        public Font FontColumns { get; set; }
        public Font FontGroups { get; set; }
        public BetterListViewScrollBarDisplayMode HScrollBarDisplayMode { get; set; }
        public BetterListViewScrollBarDisplayMode VScrollBarDisplayMode { get; set; }
        public BetterListViewSortedColumnsRowsHighlight SortedColumnsRowsHighlight { get; set; }

        /// <summary>Sorts the present items once by the text of the given column.</summary>
        public void Sort(int column, bool ascending)
        {
            var items = Items.ToList();
            items.Sort((a, b) =>
            {
                int c = string.Compare(column < a.SubItems.Count ? a.SubItems[column].Text : "",
                                       column < b.SubItems.Count ? b.SubItems[column].Text : "", StringComparison.CurrentCulture);
                return ascending ? c : -c;
            });
            base.Items.Clear();
            base.Items.AddRange(items.ToArray());
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            ItemChecked?.Invoke(this, new BetterListViewItemCheckedEventArgs(e.Item as BetterListViewItem));
            CheckedItemsChanged?.Invoke(this, new BetterListViewCheckedItemsChangedEventArgs());
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedItemsChanged?.Invoke(this, new BetterListViewSelectedItemsChangedEventArgs());
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            ItemSelectionChanged?.Invoke(this, new BetterListViewItemSelectionChangedEventArgs(e.Item as BetterListViewItem, e.IsSelected));
        }
    }

    /// <summary>A view over the base ListView's own item collection.</summary>
    public class BetterListViewItemCollection : IEnumerable<BetterListViewItem>
    {
        private readonly ListView.ListViewItemCollection _items;
        internal BetterListViewItemCollection(ListView.ListViewItemCollection items) { _items = items; }

        public int Count { get { return _items.Count; } }
        public BetterListViewItem this[int index] { get { return (BetterListViewItem)_items[index]; } }

        public BetterListViewItem Add(BetterListViewItem item) { _items.Add(item); return item; }
        public BetterListViewItem Add(string text) { return Add(new BetterListViewItem(text)); }
        public void AddRange(IEnumerable<BetterListViewItem> items) { _items.AddRange(items.ToArray()); }
        public void Remove(BetterListViewItem item) { _items.Remove(item); }
        public void RemoveRange(IEnumerable<BetterListViewItem> items) { foreach (var item in items.ToList()) _items.Remove(item); }
        public void Clear() { _items.Clear(); }

        /// <summary>Walks a snapshot, so the list may change during a foreach.</summary>
        public IEnumerator<BetterListViewItem> GetEnumerator() { return _items.OfType<BetterListViewItem>().ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A view over the base ListView's own column collection.</summary>
    public class BetterListViewColumnHeaderCollection
    {
        private readonly ListView.ColumnHeaderCollection _columns;
        internal BetterListViewColumnHeaderCollection(ListView.ColumnHeaderCollection columns) { _columns = columns; }

        public int Count { get { return _columns.Count; } }
        public BetterListViewColumnHeader this[int index] { get { return (BetterListViewColumnHeader)_columns[index]; } }

        public BetterListViewColumnHeader Add(BetterListViewColumnHeader column) { _columns.Add(column); column.ListView.View = View.Details; return column; }
        public BetterListViewColumnHeader Add(string text, int width) { return Add(new BetterListViewColumnHeader { Text = text, Width = width }); }
    }

    public class BetterListViewColumnHeader : ColumnHeader
    {
        public TextAlignmentHorizontal AlignHorizontal
        {
            get { return TextAlign == HorizontalAlignment.Center ? TextAlignmentHorizontal.Center : TextAlign == HorizontalAlignment.Right ? TextAlignmentHorizontal.Right : TextAlignmentHorizontal.Left; }
            set { TextAlign = value == TextAlignmentHorizontal.Center ? HorizontalAlignment.Center : value == TextAlignmentHorizontal.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left; }
        }
    }

    public class BetterListViewItem : ListViewItem, IDisposable
    {
        public BetterListViewItem() { }
        public BetterListViewItem(string text) : base(text) { }

        public new BetterListViewSubItemCollection SubItems { get { return new BetterListViewSubItemCollection(base.SubItems); } }

        /// <summary>Nothing to free: the item stays in its list after a using block.</summary>
        public void Dispose() { }
    }

    public class BetterListViewSubItem : ListViewItem.ListViewSubItem
    {
        public BetterListViewSubItem(string text) { Text = text; }
        public BetterListViewSubItem(Image image) { Image = image; }
        public Image Image { get; set; }
    }

    /// <summary>A view over the base item's own sub-item collection.</summary>
    public class BetterListViewSubItemCollection
    {
        private readonly ListViewItem.ListViewSubItemCollection _subItems;
        internal BetterListViewSubItemCollection(ListViewItem.ListViewSubItemCollection subItems) { _subItems = subItems; }

        public int Count { get { return _subItems.Count; } }
        public ListViewItem.ListViewSubItem this[int index] { get { return _subItems[index]; } }

        /// <summary>Takes a sub-item, an image, or any value shown as its text.</summary>
        public ListViewItem.ListViewSubItem Add(object value)
        {
            var subItem = value as ListViewItem.ListViewSubItem
                          ?? (value is Image ? new BetterListViewSubItem((Image)value) : new BetterListViewSubItem(Convert.ToString(value)));
            return _subItems.Add(subItem);
        }
    }
}
