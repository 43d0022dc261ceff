// Stand-in for Telerik.WinControls.UI (Telerik UI for WinForms): the form and the simple controls, each a
// plain Windows Forms control underneath (RadForm a Form, RadButton a Button, RadLabel a Label, RadTextBox a
// TextBox, RadToggleSwitch a CheckBox, RadTreeView a TreeView, ...), with the Telerik members the Admin sets.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>A form with a theme name (themes change nothing).</summary>
    public class RadForm : Form, ISupportInitialize
    {
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The root element's settings (kept).</summary>
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>How the icon is scaled (kept).</summary>
        public ImageScaling IconScaling { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }
    }

    /// <summary>A button showing its image, its text or both.</summary>
    public class RadButton : Button, ISupportInitialize
    {
        private string text = string.Empty;
        private Image image;
        private DisplayStyle displayStyle = DisplayStyle.ImageAndText;

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The root element's settings (kept).</summary>
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>The button's text; not drawn when DisplayStyle is Image.</summary>
        public new string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; base.Text = displayStyle == DisplayStyle.Image || displayStyle == DisplayStyle.None ? string.Empty : text; }
        }

        /// <summary>The button's image; not drawn when DisplayStyle is Text.</summary>
        public new Image Image
        {
            get { return image; }
            set { image = value; base.Image = displayStyle == DisplayStyle.Text || displayStyle == DisplayStyle.None ? null : image; }
        }

        /// <summary>Whether image, text or both show.</summary>
        public DisplayStyle DisplayStyle
        {
            get { return displayStyle; }
            set { displayStyle = value; Text = text; Image = image; }
        }

        /// <summary>Where the image sits.</summary>
        public ContentAlignment ImageAlignment { get { return ImageAlign; } set { ImageAlign = value; } }

        // Mono's Form.DialogResult setter closes a modal form at once; Windows closes it only after the
        // Click handlers ran, so they can still reset the result or cancel the close.
        private static readonly System.Reflection.FieldInfo FormResult = typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        /// <summary>Raises Click with the form's result already set, closing a dialog afterwards as Windows does.</summary>
        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            DialogResult result = DialogResult;
            if (FormResult == null || form == null || !form.Modal || result == DialogResult.None)
            {
                base.OnClick(e);
                return;
            }
            bool closeRaised = false;
            FormClosingEventHandler closing = (s, a) => closeRaised = true;
            form.FormClosing += closing;
            FormResult.SetValue(form, result);
            DialogResult = DialogResult.None;
            try
            {
                base.OnClick(e);
            }
            finally
            {
                DialogResult = result;
                form.FormClosing -= closing;
            }
            if (!closeRaised && form.DialogResult != DialogResult.None)
            {
                form.DialogResult = form.DialogResult;
            }
        }
    }

    /// <summary>A button that opens its Items as a menu below it.</summary>
    public class RadDropDownButton : RadButton
    {
        /// <summary>The menu's items.</summary>
        public RadItemCollection Items { get; } = new RadItemCollection();

        /// <inheritdoc/>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            (menu ?? (menu = new RadDropDownMenu(Items))).Show(this, new Point(0, Height));
        }

        private RadDropDownMenu menu;
    }

    /// <summary>A label, sized to its text unless AutoSize is turned off.</summary>
    public class RadLabel : Label, ISupportInitialize
    {
        /// <summary>Makes an auto-sized label.</summary>
        public RadLabel()
        {
            AutoSize = true;
        }

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The root element's settings (kept).</summary>
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>Draws a border.</summary>
        public bool BorderVisible { get { return BorderStyle != BorderStyle.None; } set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; } }

        /// <summary>Where the text sits.</summary>
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }
    }

    /// <summary>The clear button of a text box (settings kept).</summary>
    public class RadTextBoxElement : RadElement
    {
        /// <summary>The clear button.</summary>
        public RadElement ClearButton { get; } = new RadElement();
        /// <summary>The inner text box.</summary>
        public RadTextBoxItem TextBoxItem { get; internal set; }
    }

    /// <summary>The inner text box of a RadTextBox.</summary>
    public class RadTextBoxItem : RadElement
    {
        private readonly TextBox owner;

        internal RadTextBoxItem(TextBox owner)
        {
            this.owner = owner;
        }

        /// <summary>The caret position.</summary>
        public int SelectionStart { get { return owner.SelectionStart; } set { owner.SelectionStart = value; } }
    }

    /// <summary>A text box that shows NullText while empty and can show a clear button.</summary>
    public class RadTextBox : TextBox, ISupportInitialize
    {
        private readonly Label nullLabel = new Label { AutoSize = true, ForeColor = Color.Gray, BackColor = SystemColors.Window, Location = new Point(1, 1), Visible = false };
        private readonly Button clearButton = new Button { Text = "x", Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Default, Visible = false, TabStop = false };
        private bool showClearButton;
        private bool showNullText;

        /// <summary>Makes the text box with its hint label and clear button.</summary>
        public RadTextBox()
        {
            TextBoxElement = new RadTextBoxElement { TextBoxItem = new RadTextBoxItem(this) };
            nullLabel.Click += (s, e) => Focus();
            clearButton.FlatAppearance.BorderSize = 0;
            clearButton.Click += (s, e) => { Text = string.Empty; Focus(); };
            Controls.Add(nullLabel);
            Controls.Add(clearButton);
        }

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The root element's settings (kept).</summary>
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>The text box element.</summary>
        public RadTextBoxElement TextBoxElement { get; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>Hint shown in grey while the box is empty.</summary>
        public string NullText { get { return nullLabel.Text; } set { nullLabel.Text = value; UpdateParts(); } }

        /// <summary>Keeps the hint shown while the box has focus.</summary>
        public bool ShowNullText { get { return showNullText; } set { showNullText = value; UpdateParts(); } }

        /// <summary>Shows a button that empties the box.</summary>
        public bool ShowClearButton { get { return showClearButton; } set { showClearButton = value; UpdateParts(); } }

        private void UpdateParts()
        {
            nullLabel.Font = Font;
            nullLabel.Visible = !string.IsNullOrEmpty(nullLabel.Text) && TextLength == 0 && (!Focused || showNullText);
            clearButton.Visible = showClearButton && TextLength > 0 && !ReadOnly;
        }

        /// <summary>The text; setting null or the same text changes nothing (Mono would raise TextChanged).</summary>
        public override string Text
        {
            get { return base.Text; }
            set { if ((value ?? string.Empty) != base.Text) base.Text = value; }
        }

        /// <inheritdoc/>
        protected override void OnTextChanged(EventArgs e)
        {
            UpdateParts();
            base.OnTextChanged(e);
        }

        /// <inheritdoc/>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            UpdateParts();
        }

        /// <inheritdoc/>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            UpdateParts();
        }
    }

    /// <summary>An on/off switch (a push-style check box showing ON or OFF); on by default.</summary>
    public class RadToggleSwitch : CheckBox, ISupportInitialize
    {
        /// <summary>Makes a switch that is on.</summary>
        public RadToggleSwitch()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            Checked = true;
            Text = "ON";
        }

        /// <summary>Raised whenever Value changes, by the user or in code.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>On (true) or off.</summary>
        public bool Value { get { return Checked; } set { Checked = value; } }

        /// <inheritdoc/>
        protected override void OnCheckedChanged(EventArgs e)
        {
            Text = Checked ? "ON" : "OFF";
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>State of a toggle.</summary>
    public enum ToggleState
    {
        /// <summary>Off.</summary>
        Off,
        /// <summary>On.</summary>
        On,
        /// <summary>Neither.</summary>
        Indeterminate
    }

    /// <summary>Arguments naming the new toggle state.</summary>
    public class StateChangedEventArgs : EventArgs
    {
        /// <summary>Makes arguments for state.</summary>
        public StateChangedEventArgs(ToggleState state)
        {
            ToggleState = state;
        }

        /// <summary>The new state.</summary>
        public ToggleState ToggleState { get; }
    }

    /// <summary>Handles a toggle state change.</summary>
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    /// <summary>A radio button raising ToggleStateChanged when checked or unchecked.</summary>
    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        /// <summary>Raised after the button is checked or unchecked.</summary>
        public event StateChangedEventHandler ToggleStateChanged;

        /// <inheritdoc/>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(Checked ? ToggleState.On : ToggleState.Off));
        }

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }
        /// <summary>Whether the button is chosen.</summary>
        public bool IsChecked { get { return Checked; } set { Checked = value; } }
    }

    /// <summary>A check box (named as an editor type).</summary>
    public class RadCheckBox : CheckBox
    {
    }

    /// <summary>A number box; values outside Minimum..Maximum are clamped.</summary>
    public class RadSpinEditor : NumericUpDown
    {
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }

        /// <summary>The number, clamped to Minimum..Maximum.</summary>
        public new decimal Value { get { return base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }

        /// <summary>The number; null leaves it unchanged.</summary>
        public decimal? NullableValue { get { return Value; } set { if (value.HasValue) { Value = value.Value; } } }
    }

    /// <summary>A group box whose header is its text.</summary>
    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }
        /// <summary>The header's text.</summary>
        public string HeaderText { get { return Text; } set { Text = value; } }
        /// <summary>The header's margin (kept).</summary>
        public Padding HeaderMargin { get; set; }
        /// <summary>The header's alignment (kept).</summary>
        public ContentAlignment HeaderTextAlignment { get; set; }
    }

    /// <summary>A panel.</summary>
    public class RadPanel : Panel, ISupportInitialize
    {
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The root element's settings (kept).</summary>
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }
    }

    /// <summary>A bread-crumb bar (shows its text).</summary>
    public class RadBreadCrumb : Label, ISupportInitialize
    {
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }
    }

    /// <summary>A layout item placing its control at Bounds.</summary>
    public class LayoutControlItem : RadItem
    {
        /// <summary>The control laid out.</summary>
        public Control AssociatedControl { get; set; }
        /// <summary>Where the control sits in the layout.</summary>
        public Rectangle Bounds { get; set; }
    }

    /// <summary>A panel laying out its items' controls; a single item fills it.</summary>
    public class RadLayoutControl : Panel, ISupportInitialize
    {
        /// <summary>Makes the layout; adding items lays it out again.</summary>
        public RadLayoutControl()
        {
            Items.Changed = () => PerformLayout();
        }

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The layout's items.</summary>
        public RadItemCollection Items { get; } = new RadItemCollection();
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { PerformLayout(); }

        /// <inheritdoc/>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var items = Items.OfType<LayoutControlItem>().Where(i => i.AssociatedControl != null).ToList();
            foreach (var item in items)
            {
                item.AssociatedControl.Bounds = items.Count == 1 ? ClientRectangle : item.Bounds;
            }
        }
    }

    /// <summary>Binds an enumeration's values (kept).</summary>
    public class EnumBinder : Component
    {
        /// <summary>The enumeration.</summary>
        public Type Source { get; set; }
    }

    /// <summary>How tree lines are drawn (kept).</summary>
    public enum TreeLineStyle
    {
        /// <summary>Solid.</summary>
        Solid,
        /// <summary>Dotted.</summary>
        Dot,
        /// <summary>Dashed.</summary>
        Dash
    }

    /// <summary>A tree node; its Name is the text it was made with, Value any object.</summary>
    public class RadTreeNode : TreeNode
    {
        /// <summary>Makes a node named and titled text.</summary>
        public RadTreeNode(string text) : base(text)
        {
            Name = text;
        }

        /// <summary>Any value carried by the node.</summary>
        public object Value { get; set; }
    }

    /// <summary>Arguments naming a tree node.</summary>
    public class RadTreeViewEventArgs : EventArgs
    {
        /// <summary>Makes arguments for node.</summary>
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        /// <summary>The node.</summary>
        public RadTreeNode Node { get; }
    }

    /// <summary>A tree view raising SelectedNodeChanged after a node is selected.</summary>
    public class RadTreeView : TreeView, ISupportInitialize
    {
        /// <summary>Handles SelectedNodeChanged.</summary>
        public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);

        /// <summary>Raised after the selected node changes.</summary>
        public event RadTreeViewEventHandler SelectedNodeChanged;

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>How lines are drawn (kept).</summary>
        public TreeLineStyle LineStyle { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>Ascending sorts the nodes by text.</summary>
        public SortOrder SortOrder { get { return Sorted ? SortOrder.Ascending : SortOrder.None; } set { Sorted = value != SortOrder.None; } }

        /// <inheritdoc/>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SelectedNodeChanged?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode));
        }
    }
}

namespace Telerik.WinControls.UI.Callout
{
    /// <summary>How a callout closes.</summary>
    public enum CalloutType
    {
        /// <summary>Closes by itself, like a tooltip.</summary>
        Tooltip,
        /// <summary>Stays until clicked.</summary>
        Popup
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Shows its AssociatedControl beside a target item (the control is hidden until then); a tooltip callout
    /// hides again after a few seconds, any callout when clicked.
    /// </summary>
    public class RadCallout : Component
    {
        private Control associatedControl;
        private readonly Timer timer = new Timer { Interval = 4000 };

        /// <summary>Makes the callout.</summary>
        public RadCallout()
        {
            timer.Tick += (s, e) => Close();
        }

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Where the arrow points: Right places the control left of the target.</summary>
        public ArrowDirection ArrowDirection { get; set; }
        /// <summary>Tooltip callouts close by themselves.</summary>
        public Callout.CalloutType CalloutType { get; set; }

        /// <summary>The control shown as the callout.</summary>
        public Control AssociatedControl
        {
            get { return associatedControl; }
            set
            {
                associatedControl = value;
                if (value != null)
                {
                    value.Visible = false;
                    value.Click += (s, e) => Close();
                }
            }
        }

        /// <summary>Shows the control beside target.</summary>
        public void Show(RadItem target)
        {
            var control = associatedControl;
            if (control?.Parent == null)
            {
                return;
            }
            var item = (target as RadMenuItem)?.Item;
            var bounds = item?.Owner != null ? item.Owner.RectangleToScreen(item.Bounds) : new Rectangle(Cursor.Position, Size.Empty);
            bounds = control.Parent.RectangleToClient(bounds);
            switch (ArrowDirection)
            {
                case ArrowDirection.Right: control.Location = new Point(bounds.Left - control.Width - 4, bounds.Top); break;
                case ArrowDirection.Left: control.Location = new Point(bounds.Right + 4, bounds.Top); break;
                case ArrowDirection.Up: control.Location = new Point(bounds.Left, bounds.Bottom + 4); break;
                default: control.Location = new Point(bounds.Left, bounds.Top - control.Height - 4); break;
            }
            control.Visible = true;
            control.BringToFront();
            timer.Enabled = CalloutType == Callout.CalloutType.Tooltip;
        }

        /// <summary>Hides the control.</summary>
        public void Close()
        {
            timer.Stop();
            if (associatedControl != null)
            {
                associatedControl.Visible = false;
            }
        }
    }
}
