// Stand-in for Telerik.WinControls.UI.RadDropDownList (Telerik UI for WinForms): a ComboBox holding
// RadListDataItem objects, filled by hand or from a DataSource (DisplayMember/ValueMember), raising the
// cancellable SelectedIndexChanging and then SelectedIndexChanged whenever the selection moves.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    /// <summary>Arguments naming the new position.</summary>
    public class PositionChangedEventArgs : EventArgs
    {
        /// <summary>Makes arguments for position.</summary>
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        /// <summary>The new position (-1 for none).</summary>
        public int Position { get; }
    }

    /// <summary>Handles a position change.</summary>
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    /// <summary>Arguments of a position change that may be cancelled.</summary>
    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
        /// <summary>Makes arguments for position.</summary>
        public PositionChangingCancelEventArgs(int position)
        {
            Position = position;
        }

        /// <summary>The position about to be taken.</summary>
        public int Position { get; }
    }

    /// <summary>Handles a position change that may be cancelled.</summary>
    public delegate void PositionChangingCancelEventHandler(object sender, PositionChangingCancelEventArgs e);

    /// <summary>Arguments of a finished list binding.</summary>
    public class ListBindingCompleteEventArgs : EventArgs
    {
        /// <summary>Makes arguments for a change of kind type.</summary>
        public ListBindingCompleteEventArgs(ListChangedType type)
        {
            ListChangedType = type;
        }

        /// <summary>What changed.</summary>
        public ListChangedType ListChangedType { get; }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Handles a finished list binding.</summary>
    public delegate void ListBindingCompleteEventHandler(object sender, ListBindingCompleteEventArgs e);

    /// <summary>An entry of a drop-down list: its text, its value and the bound object it came from.</summary>
    public class RadListDataItem
    {
        internal RadDropDownList Owner;

        /// <summary>Makes an empty entry.</summary>
        public RadListDataItem()
        {
        }

        /// <summary>Makes an entry showing text.</summary>
        public RadListDataItem(string text)
        {
            Text = text;
        }

        /// <summary>Makes an entry showing text that stands for value.</summary>
        public RadListDataItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        /// <summary>The text shown.</summary>
        public string Text { get; set; } = string.Empty;
        /// <summary>The value the entry stands for.</summary>
        public object Value { get; set; }
        /// <summary>An image for the entry (kept).</summary>
        public Image Image { get; set; }
        /// <summary>Where the image sits (kept).</summary>
        public ContentAlignment ImageAlignment { get; set; }
        /// <summary>Where the text sits (kept).</summary>
        public ContentAlignment TextAlignment { get; set; }
        /// <summary>Image and text placement (kept).</summary>
        public TextImageRelation TextImageRelation { get; set; }
        /// <summary>The bound object, for entries made from a DataSource.</summary>
        public object DataBoundItem { get; internal set; }

        /// <summary>Whether the entry is the selected one; setting true selects it (once it joins a list, if it is in none yet).</summary>
        public bool Selected
        {
            get { return Owner != null ? Owner.SelectedItem == this : PendingSelected; }
            set { if (Owner == null) { PendingSelected = value; } else if (value) { Owner.SelectedItem = this; } }
        }

        internal bool PendingSelected;

        /// <summary>The text shown.</summary>
        public override string ToString() => Text;
    }

    /// <summary>The entries of a drop-down list.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        private readonly RadDropDownList owner;

        internal RadListDataItemCollection(RadDropDownList owner)
        {
            this.owner = owner;
        }

        /// <summary>Adds an entry showing text.</summary>
        public void Add(string text)
        {
            Add(new RadListDataItem(text));
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, RadListDataItem item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.SyncItems();
            if (item.PendingSelected)
            {
                item.PendingSelected = false;
                owner.SelectedItem = item;
            }
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.SyncItems();
        }

        /// <inheritdoc/>
        protected override void ClearItems()
        {
            base.ClearItems();
            owner.SyncItems();
        }

        internal void Fill(IEnumerable items)
        {
            base.ClearItems();
            foreach (RadListDataItem item in items)
            {
                item.Owner = owner;
                base.InsertItem(Count, item);
            }
            owner.SyncItems();
        }
    }

    /// <summary>A drop-down list over a ComboBox.</summary>
    public class RadDropDownList : Control, ISupportInitialize
    {
        private readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill };
        private int lastIndex = -1;
        private bool syncing;
        private object dataSource;
        private IBindingList boundList;
        private string displayMember;
        private string valueMember;

        /// <summary>Makes an empty, editable list.</summary>
        public RadDropDownList()
        {
            Items = new RadListDataItemCollection(this);
            Controls.Add(combo);
            Width = 125;
            combo.SelectedIndexChanged += (s, e) => OnComboIndexChanged();
            combo.TextChanged += (s, e) => OnTextChanged(e);
        }

        /// <inheritdoc/>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, combo.PreferredHeight, specified);
        }

        /// <inheritdoc/>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Height = combo.PreferredHeight;
        }

        /// <summary>Raised before the selection moves; cancelling keeps the old selection.</summary>
        public event PositionChangingCancelEventHandler SelectedIndexChanging;
        /// <summary>Raised after the selection moved.</summary>
        public event PositionChangedEventHandler SelectedIndexChanged;
        /// <summary>Raised after the selected value changed.</summary>
        public event EventHandler SelectedValueChanged;
        /// <summary>Raised after the entries were made from the DataSource.</summary>
        public event ListBindingCompleteEventHandler DataBindingComplete;

        /// <summary>The entries.</summary>
        public RadListDataItemCollection Items { get; }
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The root element's settings (kept).</summary>
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>Animated opening (kept).</summary>
        public bool DropDownAnimationEnabled { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>Editable text or pick-only.</summary>
        public RadDropDownStyle DropDownStyle
        {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>Completion of typed text from the entries.</summary>
        public AutoCompleteMode AutoCompleteMode
        {
            get { return combo.AutoCompleteMode; }
            set { combo.AutoCompleteMode = value; combo.AutoCompleteSource = value == AutoCompleteMode.None ? AutoCompleteSource.None : AutoCompleteSource.ListItems; }
        }

        /// <summary>Height of the open list.</summary>
        public int DropDownHeight { get { return combo.DropDownHeight; } set { combo.DropDownHeight = Math.Max(1, value); } }
        /// <summary>Height of an entry.</summary>
        public int ItemHeight { get { return combo.ItemHeight; } set { combo.ItemHeight = Math.Max(1, value); } }
        /// <summary>Longest text that can be typed.</summary>
        public int MaxLength { get { return combo.MaxLength; } set { combo.MaxLength = value; } }
        /// <summary>The text in the box.</summary>
        public override string Text { get { return combo.Text; } set { combo.Text = value; } }
        /// <summary>The selected part of the typed text.</summary>
        public string SelectedText { get { return combo.SelectedText; } set { combo.SelectedText = value; } }

        /// <summary>Gives the box focus.</summary>
        public new bool Focus() => combo.Focus();

        /// <summary>Position of the selected entry, -1 for none.</summary>
        public int SelectedIndex { get { return combo.SelectedIndex; } set { combo.SelectedIndex = value; } }

        /// <summary>The selected entry, or null.</summary>
        public RadListDataItem SelectedItem
        {
            get { return combo.SelectedIndex >= 0 && combo.SelectedIndex < Items.Count ? Items[combo.SelectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        /// <summary>Value of the selected entry; setting selects the first entry with an equal value (or that entry), else none.</summary>
        public object SelectedValue
        {
            get { return SelectedItem?.Value; }
            set
            {
                var item = value as RadListDataItem;
                int index = item != null ? Items.IndexOf(item) : Items.ToList().FindIndex(i => Equals(i.Value, value));
                SelectedIndex = index;
            }
        }

        /// <summary>Object whose list becomes the entries (an IListSource, IList or IEnumerable; IBindingList changes are followed).</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null)
                {
                    boundList.ListChanged -= OnListChanged;
                }
                dataSource = value;
                boundList = value as IBindingList;
                if (boundList != null)
                {
                    boundList.ListChanged += OnListChanged;
                }
                Rebind();
            }
        }

        /// <summary>Property of the bound objects shown as text.</summary>
        public string DisplayMember { get { return displayMember; } set { displayMember = value; if (dataSource != null) { Rebind(); } } }

        /// <summary>Property of the bound objects used as value.</summary>
        public string ValueMember { get { return valueMember; } set { valueMember = value; if (dataSource != null) { Rebind(); } } }

        /// <summary>Makes the entries again from the DataSource; the first entry is selected.</summary>
        public void Rebind()
        {
            if (dataSource == null)
            {
                Items.Clear();
                return;
            }
            var list = dataSource is IListSource source ? source.GetList() : dataSource as IEnumerable ?? new object[0];
            Items.Fill(list.Cast<object>().Select(o => new RadListDataItem(Member(o, displayMember)?.ToString() ?? string.Empty, Member(o, valueMember)) { DataBoundItem = o }).ToList());
            if (Items.Count > 0 && SelectedIndex < 0)
            {
                SelectedIndex = 0;
            }
            DataBindingComplete?.Invoke(this, new ListBindingCompleteEventArgs(ListChangedType.Reset));
        }

        private static object Member(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member))
            {
                return item;
            }
            var property = TypeDescriptor.GetProperties(item).Find(member, true);
            return property == null ? item : property.GetValue(item);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded
                || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.ItemMoved)
            {
                Rebind();
            }
        }

        internal void SyncItems()
        {
            syncing = true;
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.Items.AddRange(Items.Cast<object>().ToArray());
            combo.SelectedIndex = Math.Min(lastIndex, Items.Count - 1);
            combo.EndUpdate();
            syncing = false;
            OnComboIndexChanged();
        }

        private void OnComboIndexChanged()
        {
            int index = combo.SelectedIndex;
            if (syncing || index == lastIndex)
            {
                return;
            }
            if (lastIndex < Items.Count)
            {
                var changing = new PositionChangingCancelEventArgs(index);
                SelectedIndexChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    SelectQuietly(lastIndex);
                    return;
                }
            }
            // A Changing handler may have remade the entries; the selection still moves to the position asked for.
            lastIndex = Math.Min(index, Items.Count - 1);
            SelectQuietly(lastIndex);
            SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(lastIndex));
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // Moves the combo's selection without raising the list's events.
        private void SelectQuietly(int index)
        {
            syncing = true;
            combo.SelectedIndex = index;
            syncing = false;
        }
    }
}
