// Stand-in for Telerik.WinControls.UI.RadGridView (Telerik UI for WinForms): the grid's template, columns,
// rows and cells, shown by a DataGridView in virtual mode. Rows are made from the DataSource (following an
// IBindingList's changes, DataBindingComplete after each rebind); a cell of a column whose FieldName names a
// property of the row's object reads and writes it, any other cell keeps its own value per row. Cell
// formatting, clicks (header row included), the context menu, editors and a search row raise the Telerik
// events with their arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Data
{
    /// <summary>Sorts the grid's rows by a property of their objects.</summary>
    public class SortDescriptor
    {
        /// <summary>The property sorted by.</summary>
        public string PropertyName { get; set; }
        /// <summary>Ascending or descending.</summary>
        public ListSortDirection Direction { get; set; }
    }

    /// <summary>The sorts applied in order.</summary>
    public class SortDescriptorCollection : Collection<SortDescriptor>
    {
        /// <summary>Adds every sort in order.</summary>
        public void AddRange(params SortDescriptor[] descriptors)
        {
            foreach (var descriptor in descriptors)
            {
                Add(descriptor);
            }
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Whether columns fill the grid's width.</summary>
    public enum GridViewAutoSizeColumnsMode
    {
        /// <summary>Columns keep their widths.</summary>
        None,
        /// <summary>Columns share the width in proportion to their widths.</summary>
        Fill
    }

    /// <summary>Side a pinned column sticks to (kept).</summary>
    public enum PinnedColumnPosition
    {
        /// <summary>Left.</summary>
        Left,
        /// <summary>Right.</summary>
        Right,
        /// <summary>Not pinned.</summary>
        None
    }

    /// <summary>Where the new-row line sits (kept).</summary>
    public enum SystemRowPosition
    {
        /// <summary>Top.</summary>
        Top,
        /// <summary>Bottom.</summary>
        Bottom
    }

    /// <summary>Scroll bar display (kept).</summary>
    public enum ScrollState
    {
        /// <summary>Shown when needed.</summary>
        AutoHide,
        /// <summary>Always shown.</summary>
        AlwaysShow,
        /// <summary>Never shown.</summary>
        AlwaysHide
    }

    /// <summary>Sort order of a column (kept).</summary>
    public enum RadSortOrder
    {
        /// <summary>Unsorted.</summary>
        None,
        /// <summary>Ascending.</summary>
        Ascending,
        /// <summary>Descending.</summary>
        Descending
    }

    /// <summary>The table view of a template (kept).</summary>
    public class TableViewDefinition
    {
    }

    /// <summary>A grid column: its name, header, width, visibility and the settings kept.</summary>
    public class GridViewColumn
    {
        private string headerText = string.Empty;
        private int width = 100;
        private bool isVisible = true;
        internal DataGridViewColumn View;

        /// <summary>The column's name (Columns[name], Cells[name]).</summary>
        public string Name { get; set; } = string.Empty;
        /// <summary>The header's text.</summary>
        public string HeaderText { get { return headerText; } set { headerText = value ?? string.Empty; if (View != null) { View.HeaderText = headerText; } } }
        /// <summary>The width (the share of the width when columns fill the grid).</summary>
        public int Width { get { return width; } set { width = value; if (View != null) { View.Width = Math.Max(View.MinimumWidth, value); View.FillWeight = Math.Max(1, value); } } }
        /// <summary>Whether the column shows.</summary>
        public bool IsVisible { get { return isVisible; } set { isVisible = value; if (View != null) { View.Visible = value; } } }
        /// <summary>Smallest width.</summary>
        public int MinWidth { get; set; }
        /// <summary>Largest width (kept).</summary>
        public int MaxWidth { get; set; }
        /// <summary>Whether cells cannot be edited.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>Header alignment.</summary>
        public ContentAlignment HeaderTextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        /// <summary>Cell alignment.</summary>
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        /// <summary>Any object.</summary>
        public object Tag { get; set; }
        /// <summary>Sorting by the user (kept).</summary>
        public bool AllowSort { get; set; } = true;
        /// <summary>Grouping (kept).</summary>
        public bool AllowGroup { get; set; } = true;
        /// <summary>Resizing by the user (kept).</summary>
        public bool AllowResize { get; set; } = true;
        /// <summary>Filtering (kept).</summary>
        public bool AllowFiltering { get; set; } = true;
        /// <summary>Reordering (kept).</summary>
        public bool AllowReorder { get; set; } = true;
        /// <summary>Expression editor (kept).</summary>
        public bool EnableExpressionEditor { get; set; }
        /// <summary>Pinned (kept).</summary>
        public bool IsPinned { get; set; }
        /// <summary>Pinned side (kept).</summary>
        public PinnedColumnPosition PinPosition { get; set; }
        /// <summary>Listed in the column chooser (kept).</summary>
        public bool VisibleInColumnChooser { get; set; } = true;
        /// <summary>Made by auto-generation (kept).</summary>
        public bool IsAutoGenerated { get; set; }
    }

    /// <summary>A column showing a property of the rows' objects (FieldName, a dotted path) or its own values.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        /// <summary>The property path shown, e.g. "Employee.User.mail".</summary>
        public string FieldName { get; set; } = string.Empty;
        /// <summary>The values' type (kept).</summary>
        public Type DataType { get; set; }
        /// <summary>Format of the values: a composite format like "{0:#,0}" or a plain one like "hh:mm:ss".</summary>
        public string FormatString { get; set; } = string.Empty;
        /// <summary>Culture used for formatting.</summary>
        public CultureInfo FormatInfo { get; set; }
        /// <summary>Sort order (kept).</summary>
        public RadSortOrder SortOrder { get; set; }
    }

    /// <summary>A text column.</summary>
    public class GridViewTextBoxColumn : GridViewDataColumn
    {
    }

    /// <summary>An image column; a cell shows its Image value, or the image set while formatting.</summary>
    public class GridViewImageColumn : GridViewDataColumn
    {
        /// <summary>Stretch stretches the image; anything else zooms it into the cell.</summary>
        public ImageLayout ImageLayout { get; set; }
    }

    /// <summary>A date column.</summary>
    public class GridViewDateTimeColumn : GridViewDataColumn
    {
    }

    /// <summary>A time-span column.</summary>
    public class GridViewTimeSpanColumn : GridViewDataColumn
    {
        /// <summary>Format of the spans, e.g. "hh:mm:ss.fff" (used when FormatString is empty).</summary>
        public string Format { get; set; } = string.Empty;
    }

    /// <summary>A check-box column.</summary>
    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
    }

    /// <summary>The template's columns, by position or by name.</summary>
    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        private readonly GridViewTemplate template;

        internal GridViewColumnCollection(GridViewTemplate template)
        {
            this.template = template;
        }

        /// <summary>The column named name, or null.</summary>
        public GridViewDataColumn this[string name] => this.FirstOrDefault(c => c.Name == name);

        /// <summary>Adds every column in order.</summary>
        public void AddRange(params GridViewDataColumn[] columns)
        {
            foreach (var column in columns)
            {
                Add(column);
            }
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            base.InsertItem(index, item);
            template.ColumnsChanged();
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            template.ColumnsChanged();
        }

        /// <inheritdoc/>
        protected override void ClearItems()
        {
            base.ClearItems();
            template.ColumnsChanged();
        }
    }

    /// <summary>A cell: the value of a row in a column, and its error text.</summary>
    public class GridViewCellInfo
    {
        private object value;

        internal GridViewCellInfo(GridViewRowInfo row, GridViewColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        /// <summary>The cell's row.</summary>
        public GridViewRowInfo RowInfo { get; }
        /// <summary>The cell's column.</summary>
        public GridViewColumn ColumnInfo { get; }
        /// <summary>Error shown with the cell.</summary>
        public string ErrorText { get; set; }

        /// <summary>The bound property's value, or the cell's own value when the column is not bound.</summary>
        public object Value
        {
            get
            {
                var data = ColumnInfo as GridViewDataColumn;
                return GridViewTemplate.TryRead(RowInfo.DataBoundItem, data?.FieldName, out var read) ? read : value;
            }
            set
            {
                var data = ColumnInfo as GridViewDataColumn;
                if (!GridViewTemplate.TryWrite(RowInfo.DataBoundItem, data?.FieldName, value))
                {
                    this.value = value;
                }
                RowInfo.Template?.Owner?.InvalidateGrid();
            }
        }
    }

    /// <summary>The cells of a row, by column position or name.</summary>
    public class GridViewCellInfoCollection
    {
        private readonly GridViewRowInfo row;
        private readonly Dictionary<GridViewColumn, GridViewCellInfo> cells = new Dictionary<GridViewColumn, GridViewCellInfo>();

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        /// <summary>The cell in the column at index.</summary>
        public GridViewCellInfo this[int index] => Get(row.Template.Columns[index]);
        /// <summary>The cell in the column named name, or null.</summary>
        public GridViewCellInfo this[string name] => Get(row.Template.Columns[name]);

        private GridViewCellInfo Get(GridViewColumn column)
        {
            if (column == null)
            {
                return null;
            }
            if (!cells.TryGetValue(column, out var cell))
            {
                cells[column] = cell = new GridViewCellInfo(row, column);
            }
            return cell;
        }
    }

    /// <summary>A grid row: its bound object and cells; selecting or making it current moves the grid's selection.</summary>
    public class GridViewRowInfo
    {
        internal GridViewTemplate Template;

        /// <summary>Makes a row of template for item.</summary>
        internal GridViewRowInfo(GridViewTemplate template, object item)
        {
            Template = template;
            DataBoundItem = item;
            Cells = new GridViewCellInfoCollection(this);
        }

        /// <summary>The object the row shows (null for header and search rows).</summary>
        public object DataBoundItem { get; }
        /// <summary>The row's cells.</summary>
        public GridViewCellInfoCollection Cells { get; }

        /// <summary>Whether the row is selected.</summary>
        public bool IsSelected
        {
            get { return Template.Owner != null && Template.Owner.IsSelected(this); }
            set { Template.Owner?.Select(this, value, false); }
        }

        /// <summary>Whether the row is the current one.</summary>
        public bool IsCurrent
        {
            get { return Template.Owner?.CurrentRow == this; }
            set { if (value) { Template.Owner?.Select(this, true, true); } }
        }
    }

    /// <summary>A data row.</summary>
    public class GridViewDataRowInfo : GridViewRowInfo
    {
        internal GridViewDataRowInfo(GridViewTemplate template, object item) : base(template, item)
        {
        }
    }

    /// <summary>The header row; its Height is the column headers' height.</summary>
    public class GridViewTableHeaderRowInfo : GridViewRowInfo
    {
        internal GridViewTableHeaderRowInfo(GridViewTemplate template) : base(template, null)
        {
        }

        /// <summary>Height of the column headers.</summary>
        public int Height { get { return Template.Owner.HeaderHeight; } set { Template.Owner.HeaderHeight = value; } }
    }

    /// <summary>The search row: a box above the grid keeping the rows containing its text.</summary>
    public class GridViewSearchRowInfo : GridViewRowInfo
    {
        private bool isVisible = true;

        internal GridViewSearchRowInfo(GridViewTemplate template) : base(template, null)
        {
        }

        /// <summary>Shown when the template allows a search row.</summary>
        public bool IsVisible { get { return isVisible; } set { isVisible = value; Template.Owner?.RefreshView(); } }
        /// <summary>Searches after a pause in typing rather than on every key.</summary>
        public bool DeferredSearch { get; set; }
    }

    /// <summary>The rows of a template.</summary>
    public class GridViewRowCollection : IEnumerable<GridViewRowInfo>
    {
        internal List<GridViewRowInfo> List = new List<GridViewRowInfo>();

        /// <summary>Number of rows.</summary>
        public int Count => List.Count;
        /// <summary>The row at index.</summary>
        public GridViewRowInfo this[int index] => List[index];
        /// <summary>Enumerates the rows.</summary>
        public IEnumerator<GridViewRowInfo> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }

    /// <summary>The view of the master template: its header and search rows.</summary>
    public class GridViewInfo
    {
        internal GridViewInfo(GridViewTemplate template)
        {
            TableHeaderRow = new GridViewTableHeaderRowInfo(template);
            TableSearchRow = new GridViewSearchRowInfo(template);
        }

        /// <summary>The header row.</summary>
        public GridViewTableHeaderRowInfo TableHeaderRow { get; }
        /// <summary>The search row.</summary>
        public GridViewSearchRowInfo TableSearchRow { get; }
    }

    /// <summary>The grid's template: columns, data source, rows and settings.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private object dataSource;
        private IBindingList boundList;
        private int initializing;
        internal RadGridView Owner;

        internal GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
        }

        /// <summary>The columns.</summary>
        public GridViewColumnCollection Columns { get; }
        /// <summary>The rows made from the data source.</summary>
        public GridViewRowCollection Rows { get; } = new GridViewRowCollection();
        /// <summary>Sorts applied to the rows.</summary>
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        /// <summary>Whether cells can be edited.</summary>
        public bool AllowEditRow { get; set; } = true;
        /// <summary>Shows the search row.</summary>
        public bool AllowSearchRow { get; set; }
        /// <summary>Makes text columns for the objects' properties when there are no columns.</summary>
        public bool AutoGenerateColumns { get; set; } = true;
        /// <summary>Whether columns fill the width.</summary>
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        /// <summary>Shows the row header column.</summary>
        public bool ShowRowHeaderColumn { get; set; } = true;
        /// <summary>Shows the column headers.</summary>
        public bool ShowColumnHeaders { get; set; } = true;
        /// <summary>Shades every other row.</summary>
        public bool EnableAlternatingRowColor { get; set; }
        /// <summary>New-row line (kept; the grid adds no rows).</summary>
        public bool AllowAddNewRow { get; set; } = true;
        /// <summary>Deleting rows (kept).</summary>
        public bool AllowDeleteRow { get; set; } = true;
        /// <summary>Column chooser (kept).</summary>
        public bool AllowColumnChooser { get; set; } = true;
        /// <summary>Column reordering (kept).</summary>
        public bool AllowColumnReorder { get; set; } = true;
        /// <summary>Drag to group (kept).</summary>
        public bool AllowDragToGroup { get; set; } = true;
        /// <summary>Row resizing (kept).</summary>
        public bool AllowRowResize { get; set; } = true;
        /// <summary>Grouping (kept).</summary>
        public bool EnableGrouping { get; set; } = true;
        /// <summary>Sorting; the SortDescriptors apply only while it is on.</summary>
        public bool EnableSorting { get; set; } = true;
        /// <summary>The view definition (kept).</summary>
        public TableViewDefinition ViewDefinition { get; set; }
        /// <summary>Where the new-row line sits (kept).</summary>
        public SystemRowPosition AddNewRowPosition { get; set; }
        /// <summary>Horizontal scroll bar (kept).</summary>
        public ScrollState HorizontalScrollState { get; set; }

        internal bool Initializing => initializing > 0;

        /// <summary>Starts initialisation: the view waits for EndInit.</summary>
        public void BeginInit()
        {
            initializing++;
        }

        /// <summary>Ends initialisation and shows the grid.</summary>
        public void EndInit()
        {
            initializing = Math.Max(0, initializing - 1);
            ColumnsChanged();
        }

        /// <summary>Object whose list becomes the rows (an IListSource, IList or IEnumerable; IBindingList changes are followed).</summary>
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
                Sync(true);
            }
        }

        /// <summary>Reads the data source again, keeping the rows (and their own cell values) of objects still there.</summary>
        public void Refresh(params GridViewColumn[] columns)
        {
            Sync(false);
        }

        internal void ColumnsChanged()
        {
            Owner?.ColumnsChanged();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                Owner?.InvalidateGrid();
            }
            else if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded
                || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.ItemMoved)
            {
                Sync(true);
            }
        }

        private void Sync(bool bindingComplete)
        {
            var source = dataSource is IListSource listSource ? listSource.GetList() : dataSource as IEnumerable;
            var items = source == null ? new List<object>() : source.Cast<object>().ToList();
            var old = new Dictionary<object, Queue<GridViewRowInfo>>(ReferenceComparer.Instance);
            foreach (var row in Rows.List.Where(r => r.DataBoundItem != null))
            {
                if (!old.TryGetValue(row.DataBoundItem, out var queue))
                {
                    old[row.DataBoundItem] = queue = new Queue<GridViewRowInfo>();
                }
                queue.Enqueue(row);
            }
            IEnumerable<GridViewRowInfo> rows = items.Select(item => item != null && old.TryGetValue(item, out var queue) && queue.Count > 0 ? queue.Dequeue() : new GridViewDataRowInfo(this, item)).ToList();
            foreach (var sort in SortDescriptors.Where(s => EnableSorting))
            {
                Func<GridViewRowInfo, object> key = r => TryRead(r.DataBoundItem, sort.PropertyName, out var v) ? v : null;
                var ordered = rows as IOrderedEnumerable<GridViewRowInfo>;
                rows = ordered == null
                    ? (sort.Direction == ListSortDirection.Ascending ? rows.OrderBy(key) : rows.OrderByDescending(key))
                    : (sort.Direction == ListSortDirection.Ascending ? ordered.ThenBy(key) : ordered.ThenByDescending(key));
            }
            Rows.List = rows.ToList();
            if (AutoGenerateColumns && Columns.Count == 0 && items.Count > 0 && items[0] != null)
            {
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(items[0]))
                {
                    Columns.Add(new GridViewTextBoxColumn { Name = property.Name, FieldName = property.Name, HeaderText = property.DisplayName, IsAutoGenerated = true });
                }
            }
            Owner?.RefreshView();
            if (bindingComplete)
            {
                Owner?.OnDataBindingComplete();
            }
        }

        /// <summary>Reads the dotted path from item; false when item is null or a part of the path is no property.</summary>
        internal static bool TryRead(object item, string path, out object value)
        {
            value = null;
            if (item == null || string.IsNullOrEmpty(path))
            {
                return false;
            }
            value = item;
            foreach (var part in path.Split('.'))
            {
                if (value == null)
                {
                    return true;
                }
                var property = TypeDescriptor.GetProperties(value).Find(part, true);
                if (property == null)
                {
                    value = null;
                    return false;
                }
                value = property.GetValue(value);
            }
            return true;
        }

        /// <summary>Writes value, converted to the property's type, at the dotted path; false when there is no such property.</summary>
        internal static bool TryWrite(object item, string path, object value)
        {
            if (item == null || string.IsNullOrEmpty(path))
            {
                return false;
            }
            int dot = path.LastIndexOf('.');
            if (dot >= 0 && !TryRead(item, path.Substring(0, dot), out item) || item == null)
            {
                return false;
            }
            var property = TypeDescriptor.GetProperties(item).Find(path.Substring(dot + 1), true);
            if (property == null)
            {
                return false;
            }
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && !type.IsInstanceOfType(value))
            {
                value = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            if (!property.IsReadOnly)
            {
                property.SetValue(item, value);
            }
            return true;
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }

    /// <summary>A cell element handed to events: its row, column, value, and the look set while formatting.</summary>
    public class GridCellElement : LightVisualElement
    {
        internal GridCellElement(GridViewRowInfo row, GridViewColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        /// <summary>The cell's row.</summary>
        public GridViewRowInfo RowInfo { get; }
        /// <summary>The cell's column.</summary>
        public GridViewColumn ColumnInfo { get; }
        /// <summary>The cell's value.</summary>
        public object Value { get; internal set; }
    }

    /// <summary>The element of a data cell.</summary>
    public class GridDataCellElement : GridCellElement
    {
        internal GridDataCellElement(GridViewRowInfo row, GridViewColumn column) : base(row, column)
        {
        }
    }

    /// <summary>The element of a header cell.</summary>
    public class GridHeaderCellElement : GridCellElement
    {
        internal GridHeaderCellElement(GridViewRowInfo row, GridViewColumn column) : base(row, column)
        {
        }
    }

    /// <summary>The element of the search row.</summary>
    public class GridSearchCellElement : GridCellElement
    {
        internal GridSearchCellElement(GridViewRowInfo row, GridViewColumn column) : base(row, column)
        {
        }

        /// <summary>The search options button.</summary>
        public RadElement OptionsButton { get; } = new RadElement();
    }

    /// <summary>Arguments of a cell click: the row (the header row for headers) and the column.</summary>
    public class GridViewCellEventArgs : EventArgs
    {
        /// <summary>Makes arguments for a cell.</summary>
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column)
        {
            Row = row;
            Column = column;
        }

        /// <summary>The row.</summary>
        public GridViewRowInfo Row { get; }
        /// <summary>The column (null outside the columns).</summary>
        public GridViewColumn Column { get; }
    }

    /// <summary>Handles a cell event.</summary>
    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    /// <summary>Arguments of cell formatting: the cell element to style.</summary>
    public class CellFormattingEventArgs : EventArgs
    {
        /// <summary>Makes arguments for element.</summary>
        public CellFormattingEventArgs(GridCellElement element)
        {
            CellElement = element;
        }

        /// <summary>The cell element.</summary>
        public GridCellElement CellElement { get; }
        /// <summary>The cell's row.</summary>
        public GridViewRowInfo Row => CellElement.RowInfo;
        /// <summary>The cell's column.</summary>
        public GridViewColumn Column => CellElement.ColumnInfo;
    }

    /// <summary>Handles cell formatting.</summary>
    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    /// <summary>Arguments of an opening context menu; emptying its items or cancelling shows no menu.</summary>
    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        /// <summary>Makes arguments for menu opened over provider.</summary>
        public ContextMenuOpeningEventArgs(object provider, RadDropDownMenu menu)
        {
            ContextMenuProvider = provider;
            ContextMenu = menu;
        }

        /// <summary>The element the menu opens over.</summary>
        public object ContextMenuProvider { get; }
        /// <summary>The menu about to open.</summary>
        public RadDropDownMenu ContextMenu { get; set; }
    }

    /// <summary>Handles an opening context menu.</summary>
    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    /// <summary>Arguments of a finished rebind.</summary>
    public class GridViewBindingCompleteEventArgs : EventArgs
    {
        /// <summary>Makes arguments for a change of kind type.</summary>
        public GridViewBindingCompleteEventArgs(ListChangedType type)
        {
            ListChangedType = type;
        }

        /// <summary>What changed.</summary>
        public ListChangedType ListChangedType { get; }
    }

    /// <summary>Handles a finished rebind.</summary>
    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    /// <summary>An editor a cell may be edited with.</summary>
    public interface IInputEditor
    {
    }

    /// <summary>A number editor: the edited value is kept within MinValue..MaxValue (text that is no number is dropped).</summary>
    public class GridSpinEditor : IInputEditor
    {
        /// <summary>Smallest value.</summary>
        public decimal MinValue { get; set; }
        /// <summary>Largest value.</summary>
        public decimal MaxValue { get; set; } = 100;
    }

    /// <summary>A check-box editor: starting to edit flips the value (true/false, "On"/"Off").</summary>
    public class RadCheckBoxEditor : IInputEditor
    {
    }

    /// <summary>Arguments asking which editor edits the current cell.</summary>
    public class EditorRequiredEventArgs : EventArgs
    {
        /// <summary>The editor's type.</summary>
        public Type EditorType { get; set; }
        /// <summary>The editor; null edits as text.</summary>
        public IInputEditor Editor { get; set; }
    }

    /// <summary>Handles an editor request.</summary>
    public delegate void EditorRequiredEventHandler(object sender, EditorRequiredEventArgs e);

    /// <summary>A grid over a DataGridView in virtual mode, with a search box above it when the template allows one.</summary>
    public class RadGridView : Panel, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            VirtualMode = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            RowHeadersVisible = false,
            BackgroundColor = SystemColors.Window,
            BorderStyle = BorderStyle.None,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
            ShowCellToolTips = false,
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
        };
        private readonly RadTextBox search = new RadTextBox { Dock = DockStyle.Top, NullText = "Search", ShowClearButton = true, Visible = false };
        private readonly Timer searchTimer = new Timer { Interval = 500 };
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<(int, int), Image> cellImages = new Dictionary<(int, int), Image>();
        private readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
        private List<GridViewRowInfo> view = new List<GridViewRowInfo>();
        private IInputEditor activeEditor;
        private bool columnsDirty = true;
        private bool readOnly;
        private Point mouseDown;

        /// <summary>Makes an empty grid.</summary>
        public RadGridView()
        {
            MasterTemplate = new GridViewTemplate { Owner = this };
            MasterView = new GridViewInfo(MasterTemplate);
            grid.RowTemplate.Height = 30;
            grid.CellValueNeeded += (s, e) => e.Value = e.RowIndex < view.Count ? view[e.RowIndex].Cells[e.ColumnIndex].Value : null;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.CellMouseEnter += (s, e) => toolTip.SetToolTip(grid, e.RowIndex >= 0 && e.RowIndex < view.Count && e.ColumnIndex >= 0 ? Format(e.RowIndex, e.ColumnIndex).ToolTipText : null);
            grid.CellErrorTextNeeded += (s, e) => e.ErrorText = e.RowIndex >= 0 && e.RowIndex < view.Count && e.ColumnIndex >= 0 ? view[e.RowIndex].Cells[e.ColumnIndex].ErrorText : e.ErrorText;
            grid.CellClick += (s, e) => RaiseCellEvent(CellClick, e.RowIndex, e.ColumnIndex);
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { RaiseCellEvent(CellDoubleClick, e.RowIndex, e.ColumnIndex); if (!grid.ReadOnly) { grid.BeginEdit(true); } } };
            grid.MouseDown += (s, e) => mouseDown = e.Location;
            grid.CellMouseClick += OnCellMouseClick;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.Click += (s, e) => OnClick(e);
            grid.DoubleClick += OnGridDoubleClick;
            search.TextChanged += (s, e) => { searchTimer.Stop(); if (MasterView.TableSearchRow.DeferredSearch) { searchTimer.Start(); } else { RefreshView(); } };
            searchTimer.Tick += (s, e) => { searchTimer.Stop(); RefreshView(); };
            Controls.Add(grid);
            Controls.Add(search);
        }

        /// <summary>Raised when a cell (or header) is clicked; the sender is the cell's element.</summary>
        public event GridViewCellEventHandler CellClick;
        /// <summary>Raised when a cell (or header) is double-clicked; the sender is the cell's element.</summary>
        public event GridViewCellEventHandler CellDoubleClick;
        /// <summary>Raised for each data cell before it is drawn.</summary>
        public event CellFormattingEventHandler CellFormatting;
        /// <summary>Raised for each data cell before it is drawn, after CellFormatting.</summary>
        public event CellFormattingEventHandler ViewCellFormatting;
        /// <summary>Raised before the context menu opens.</summary>
        public event ContextMenuOpeningEventHandler ContextMenuOpening;
        /// <summary>Raised after every rebind.</summary>
        public event GridViewBindingCompleteEventHandler DataBindingComplete;
        /// <summary>Raised when a cell starts being edited, to pick its editor.</summary>
        public event EditorRequiredEventHandler EditorRequired;

        /// <summary>The master template.</summary>
        public GridViewTemplate MasterTemplate { get; }
        /// <summary>The master view: header and search rows.</summary>
        public GridViewInfo MasterView { get; }
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The group panel (kept).</summary>
        public bool ShowGroupPanel { get; set; } = true;
        /// <summary>The columns.</summary>
        public GridViewColumnCollection Columns => MasterTemplate.Columns;
        /// <summary>The rows.</summary>
        public GridViewRowCollection Rows => MasterTemplate.Rows;
        /// <summary>The data source.</summary>
        public object DataSource { get { return MasterTemplate.DataSource; } set { MasterTemplate.DataSource = value; } }
        /// <summary>Whether columns fill the width.</summary>
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get { return MasterTemplate.AutoSizeColumnsMode; } set { MasterTemplate.AutoSizeColumnsMode = value; RefreshView(); } }
        /// <summary>Shows the column headers.</summary>
        public bool ShowColumnHeaders { get { return MasterTemplate.ShowColumnHeaders; } set { MasterTemplate.ShowColumnHeaders = value; RefreshView(); } }
        /// <summary>Whether no cell can be edited.</summary>
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; RefreshView(); } }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { RefreshView(); }

        internal int HeaderHeight { get { return grid.ColumnHeadersHeight; } set { grid.ColumnHeadersHeight = Math.Max(4, value); } }

        /// <summary>The current cell's element, or null.</summary>
        public GridDataCellElement CurrentCell
        {
            get
            {
                var cell = grid.CurrentCell;
                return cell == null || cell.RowIndex >= view.Count ? null : new GridDataCellElement(view[cell.RowIndex], Columns[cell.ColumnIndex]) { Value = view[cell.RowIndex].Cells[cell.ColumnIndex].Value };
            }
        }

        /// <summary>The current row, or null; null clears the current cell.</summary>
        public GridViewRowInfo CurrentRow
        {
            get { var cell = grid.CurrentCell; return cell == null || cell.RowIndex >= view.Count ? null : view[cell.RowIndex]; }
            set { if (value == null) { grid.CurrentCell = null; } else { Select(value, true, true); } }
        }

        /// <summary>The selected rows.</summary>
        public List<GridViewRowInfo> SelectedRows => grid.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index >= 0 && r.Index < view.Count).Select(r => view[r.Index]).ToList();

        internal bool IsSelected(GridViewRowInfo row)
        {
            int index = view.IndexOf(row);
            return index >= 0 && grid.Rows[index].Selected;
        }

        internal void Select(GridViewRowInfo row, bool selected, bool current)
        {
            int index = view.IndexOf(row);
            if (index < 0)
            {
                return;
            }
            if (selected && (current || grid.CurrentCell == null))
            {
                var column = grid.CurrentCell != null ? grid.Columns[grid.CurrentCell.ColumnIndex] : grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (column != null)
                {
                    grid.CurrentCell = grid[column.Index, index];
                }
            }
            grid.Rows[index].Selected = selected;
        }

        internal void InvalidateGrid()
        {
            grid.Invalidate();
        }

        internal void OnDataBindingComplete()
        {
            DataBindingComplete?.Invoke(this, new GridViewBindingCompleteEventArgs(ListChangedType.Reset));
        }

        internal void ColumnsChanged()
        {
            columnsDirty = true;
            RefreshView();
        }

        /// <summary>Shows the template's rows (those matching the search text) with its columns and settings.</summary>
        internal void RefreshView()
        {
            var template = MasterTemplate;
            if (template.Initializing)
            {
                return;
            }
            if (grid.IsCurrentCellInEditMode)
            {
                grid.CancelEdit();
            }
            if (columnsDirty)
            {
                SyncColumns();
            }
            grid.ReadOnly = readOnly || !template.AllowEditRow;
            grid.RowHeadersVisible = template.ShowRowHeaderColumn;
            grid.ColumnHeadersVisible = template.ShowColumnHeaders;
            var fill = template.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (grid.AutoSizeColumnsMode != fill)
            {
                grid.AutoSizeColumnsMode = fill;
            }
            grid.AlternatingRowsDefaultCellStyle.BackColor = template.EnableAlternatingRowColor ? Color.FromArgb(242, 242, 242) : Color.Empty;
            search.Visible = template.AllowSearchRow && MasterView.TableSearchRow.IsVisible;
            var text = search.Visible ? search.Text : string.Empty;
            var current = CurrentRow;
            view = text.Length == 0 ? Rows.ToList() : Rows.Where(r => Matches(r, text)).ToList();
            cellImages.Clear();
            grid.RowCount = grid.Columns.Count == 0 ? 0 : view.Count;
            int index = current == null ? -1 : view.IndexOf(current);
            if (index >= 0 && grid.CurrentCell != null && grid.CurrentCell.RowIndex != index)
            {
                grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex, index];
            }
            grid.Invalidate();
        }

        private bool Matches(GridViewRowInfo row, string text)
        {
            return Columns.Where(c => c.IsVisible && !(c is GridViewImageColumn))
                .Any(c => (FormatValue(c, row.Cells[Columns.IndexOf(c)].Value)?.ToString() ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private void SyncColumns()
        {
            columnsDirty = false;
            grid.Columns.Clear();
            foreach (var column in Columns)
            {
                DataGridViewColumn view = column is GridViewImageColumn image
                    ? new DataGridViewImageColumn { ImageLayout = image.ImageLayout == ImageLayout.Stretch ? DataGridViewImageCellLayout.Stretch : DataGridViewImageCellLayout.Zoom }
                    : column is GridViewCheckBoxColumn ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                if (column is GridViewImageColumn)
                {
                    view.DefaultCellStyle.NullValue = null;
                }
                view.Name = column.Name;
                view.HeaderText = column.HeaderText;
                view.SortMode = DataGridViewColumnSortMode.NotSortable;
                view.MinimumWidth = Math.Max(2, column.MinWidth);
                view.Width = Math.Max(view.MinimumWidth, column.Width);
                view.FillWeight = Math.Max(1, column.Width);
                view.Visible = column.IsVisible;
                view.ReadOnly = column.ReadOnly;
                view.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)column.HeaderTextAlignment;
                view.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)column.TextAlignment;
                view.Tag = column;
                column.View = view;
                grid.Columns.Add(view);
            }
        }

        /// <summary>Text of value as the column formats it (FormatString, or Format for time spans).</summary>
        internal static object FormatValue(GridViewDataColumn column, object value)
        {
            if (value == null || value is Image || value is bool)
            {
                return value;
            }
            var culture = column.FormatInfo ?? CultureInfo.CurrentCulture;
            var format = string.IsNullOrEmpty(column.FormatString) ? (column as GridViewTimeSpanColumn)?.Format : column.FormatString;
            try
            {
                if (string.IsNullOrEmpty(format))
                {
                    return Convert.ToString(value, culture);
                }
                if (format.Contains("{"))
                {
                    return string.Format(culture, format, value);
                }
                if (value is TimeSpan span)
                {
                    return span.ToString(format.Replace(":", "\\:").Replace(".", "\\."), culture);
                }
                return value is IFormattable formattable ? formattable.ToString(format, culture) : value.ToString();
            }
            catch (FormatException)
            {
                return value.ToString();
            }
        }

        private GridDataCellElement Format(int rowIndex, int columnIndex)
        {
            var row = view[rowIndex];
            var element = new GridDataCellElement(row, Columns[columnIndex]) { Value = row.Cells[columnIndex].Value };
            var args = new CellFormattingEventArgs(element);
            CellFormatting?.Invoke(this, args);
            ViewCellFormatting?.Invoke(this, args);
            return element;
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= view.Count || e.ColumnIndex < 0)
            {
                return;
            }
            var column = Columns[e.ColumnIndex];
            var element = Format(e.RowIndex, e.ColumnIndex);
            if (column is GridViewImageColumn)
            {
                e.Value = element.Image ?? e.Value as Image;
                e.FormattingApplied = true;
            }
            else if (!(column is GridViewCheckBoxColumn))
            {
                e.Value = FormatValue(column, e.Value);
                e.FormattingApplied = true;
                if (element.Image != null)
                {
                    cellImages[(e.RowIndex, e.ColumnIndex)] = element.Image;
                }
                else
                {
                    cellImages.Remove((e.RowIndex, e.ColumnIndex));
                }
            }
            if (element.IsSet(LightVisualElement.ForeColorProperty))
            {
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = element.ForeColor;
            }
            if (element.IsSet(LightVisualElement.BackColorProperty))
            {
                e.CellStyle.BackColor = element.BackColor;
            }
            if (element.IsSet(LightVisualElement.CustomFontStyleProperty))
            {
                if (!fonts.TryGetValue(element.CustomFontStyle, out var font))
                {
                    fonts[element.CustomFontStyle] = font = new Font(grid.Font, element.CustomFontStyle);
                }
                e.CellStyle.Font = font;
            }
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !cellImages.TryGetValue((e.RowIndex, e.ColumnIndex), out var image))
            {
                return;
            }
            var bounds = e.CellBounds;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            int size = Math.Max(1, Math.Min(image.Height, bounds.Height - 4));
            int width = image.Height == 0 ? size : size * image.Width / image.Height;
            e.PaintBackground(e.ClipBounds, selected);
            e.Graphics.DrawImage(image, bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, width, size);
            TextRenderer.DrawText(e.Graphics, e.FormattedValue?.ToString(), e.CellStyle.Font, new Rectangle(bounds.X + width + 6, bounds.Y, bounds.Width - width - 6, bounds.Height),
                selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        private void RaiseCellEvent(GridViewCellEventHandler handler, int rowIndex, int columnIndex)
        {
            var column = columnIndex >= 0 && columnIndex < Columns.Count ? Columns[columnIndex] : null;
            GridViewRowInfo row = rowIndex < 0 ? MasterView.TableHeaderRow : rowIndex < view.Count ? view[rowIndex] : null;
            if (handler == null || row == null)
            {
                return;
            }
            var element = rowIndex < 0 ? (GridCellElement)new GridHeaderCellElement(row, column) : new GridDataCellElement(row, column);
            element.Value = rowIndex < 0 ? column?.HeaderText : column == null ? null : row.Cells[columnIndex].Value;
            handler(element, new GridViewCellEventArgs(row, column));
        }

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
            var hit = grid.HitTest(mouseDown.X, mouseDown.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                RaiseCellEvent(CellDoubleClick, -1, hit.ColumnIndex);
            }
            OnDoubleClick(e);
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var menu = new RadDropDownMenu();
            object provider = MasterView.TableHeaderRow;
            if (e.RowIndex >= 0 && e.RowIndex < view.Count && e.ColumnIndex >= 0)
            {
                grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
                provider = new GridDataCellElement(view[e.RowIndex], Columns[e.ColumnIndex]);
                var text = grid[e.ColumnIndex, e.RowIndex].FormattedValue?.ToString();
                var copy = new RadMenuItem("Copy");
                copy.Click += (o, a) => { if (!string.IsNullOrEmpty(text)) { Clipboard.SetText(text); } };
                menu.Items.Add(copy);
            }
            var args = new ContextMenuOpeningEventArgs(provider, menu);
            ContextMenuOpening?.Invoke(this, args);
            if (!args.Cancel && args.ContextMenu != null)
            {
                args.ContextMenu.Show(grid, grid.PointToClient(Cursor.Position));
            }
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var args = new EditorRequiredEventArgs { EditorType = typeof(RadTextBox) };
            EditorRequired?.Invoke(this, args);
            activeEditor = args.Editor;
            if (activeEditor is RadCheckBoxEditor && e.RowIndex < view.Count)
            {
                e.Cancel = true;
                var cell = view[e.RowIndex].Cells[e.ColumnIndex];
                var value = cell.Value;
                cell.Value = value is bool flag ? !flag : string.Equals(value as string, "On", StringComparison.OrdinalIgnoreCase) ? "Off"
                    : string.Equals(value as string, "Off", StringComparison.OrdinalIgnoreCase) ? (object)"On" : true;
            }
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= view.Count)
            {
                return;
            }
            var value = e.Value;
            if (activeEditor is GridSpinEditor spin)
            {
                if (!decimal.TryParse(Convert.ToString(value), out var number))
                {
                    return;
                }
                value = Math.Max(spin.MinValue, Math.Min(spin.MaxValue, number));
            }
            view[e.RowIndex].Cells[e.ColumnIndex].Value = value;
        }
    }
}
