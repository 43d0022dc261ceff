// Stand-in for Telerik.WinControls (Telerik UI for WinForms, core): the element model the controls expose
// (RadElement, RadItem, LightVisualElement with resettable properties), the shared enumerations, themes that
// are accepted and change nothing, and the namespaces the Admin only imports.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>How an element shows: Visible, Hidden (not shown) or Collapsed (not shown, no space).</summary>
    public enum ElementVisibility
    {
        /// <summary>Shown.</summary>
        Visible,
        /// <summary>Not shown.</summary>
        Hidden,
        /// <summary>Not shown and takes no space.</summary>
        Collapsed
    }

    /// <summary>What an item shows: its image, its text or both.</summary>
    public enum DisplayStyle
    {
        /// <summary>Nothing.</summary>
        None,
        /// <summary>The text only.</summary>
        Text,
        /// <summary>The image only.</summary>
        Image,
        /// <summary>Image and text.</summary>
        ImageAndText
    }

    /// <summary>Whether a drop-down list lets the user type.</summary>
    public enum RadDropDownStyle
    {
        /// <summary>Editable text.</summary>
        DropDown,
        /// <summary>Pick from the list only.</summary>
        DropDownList
    }

    /// <summary>Where a callout's arrow points.</summary>
    public enum ArrowDirection
    {
        /// <summary>Left.</summary>
        Left,
        /// <summary>Up.</summary>
        Up,
        /// <summary>Right.</summary>
        Right,
        /// <summary>Down.</summary>
        Down
    }

    /// <summary>Which value layer ResetValue clears.</summary>
    public enum ValueResetFlags
    {
        /// <summary>Every layer.</summary>
        All,
        /// <summary>Values set in code.</summary>
        Local
    }

    /// <summary>Key of a resettable element property.</summary>
    public class RadProperty
    {
        /// <summary>The property's name.</summary>
        public string Name { get; }

        /// <summary>Makes a key named name.</summary>
        public RadProperty(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// A visual element: kept settings, and a Visibility that its owner control maps onto Windows Forms.
    /// </summary>
    public class RadElement : Component
    {
        private ElementVisibility visibility;

        /// <summary>The element's name.</summary>
        public string Name { get; set; }

        /// <summary>Shown, hidden or collapsed; subclasses map it onto their control.</summary>
        public ElementVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnVisibilityChanged(); }
        }

        /// <summary>Outer margin (kept).</summary>
        public Padding Margin { get; set; }

        /// <summary>Stretches horizontally in its parent (kept).</summary>
        public bool StretchHorizontally { get; set; } = true;

        /// <summary>Stretches vertically in its parent (kept).</summary>
        public bool StretchVertically { get; set; } = true;

        /// <summary>Largest size (kept).</summary>
        public Size MaxSize { get; set; }

        /// <summary>Text rendering (kept).</summary>
        public TextRenderingHint TextRenderingHint { get; set; }

        /// <summary>Text rendering when disabled (kept).</summary>
        public TextRenderingHint DisabledTextRenderingHint { get; set; }

        /// <summary>GDI+ text rendering (kept).</summary>
        public bool UseCompatibleTextRendering { get; set; }

        /// <summary>Called when Visibility is set.</summary>
        protected virtual void OnVisibilityChanged()
        {
        }
    }

    /// <summary>The root element of a control (settings kept).</summary>
    public class RootRadElement : RadElement
    {
        /// <summary>Clips the control to its shape (kept).</summary>
        public bool ApplyShapeToControl { get; set; }
    }

    /// <summary>
    /// An item with text, image and Click; owners (menus, page views, layouts) map it onto Windows Forms.
    /// </summary>
    public class RadItem : RadElement
    {
        private string text = string.Empty;
        private Image image;
        private string toolTipText;
        private DisplayStyle displayStyle = DisplayStyle.ImageAndText;

        /// <summary>Raised when the item is clicked.</summary>
        public event EventHandler Click;

        /// <summary>The item's text.</summary>
        public virtual string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; OnItemChanged(); }
        }

        /// <summary>The item's image.</summary>
        public virtual Image Image
        {
            get { return image; }
            set { image = value; OnItemChanged(); }
        }

        /// <summary>Text shown when hovering.</summary>
        public virtual string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; OnItemChanged(); }
        }

        /// <summary>Whether image, text or both show.</summary>
        public DisplayStyle DisplayStyle
        {
            get { return displayStyle; }
            set { displayStyle = value; OnItemChanged(); }
        }

        /// <summary>Raises Click.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Called when Text, Image, ToolTipText or DisplayStyle change.</summary>
        protected virtual void OnItemChanged()
        {
        }

        /// <inheritdoc/>
        protected override void OnVisibilityChanged()
        {
            OnItemChanged();
        }
    }

    /// <summary>Items of a menu, drop-down button or layout; tells its owner when it changes.</summary>
    public class RadItemCollection : Collection<RadItem>
    {
        internal Action Changed;

        /// <summary>Adds every item in order.</summary>
        public void AddRange(params RadItem[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        /// <inheritdoc/>
        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    /// <summary>Manages themes; themes change nothing here.</summary>
    public class RadThemeManager : Component
    {
    }

    /// <summary>Telerik's message box (imported under an alias only).</summary>
    public static class RadMessageBox
    {
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// An element with fill, colours, border and font style kept per property, so ResetValue can clear each.
    /// </summary>
    public class LightVisualElement : RadItem
    {
        /// <summary>Key of ForeColor.</summary>
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor");
        /// <summary>Key of BackColor.</summary>
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor");
        /// <summary>Key of DrawFill.</summary>
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill");
        /// <summary>Key of NumberOfColors.</summary>
        public static readonly RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors");
        /// <summary>Key of BorderBottomColor.</summary>
        public static readonly RadProperty BorderBottomColorProperty = new RadProperty("BorderBottomColor");
        /// <summary>Key of BorderBottomWidth.</summary>
        public static readonly RadProperty BorderBottomWidthProperty = new RadProperty("BorderBottomWidth");
        /// <summary>Key of CustomFontStyle.</summary>
        public static readonly RadProperty CustomFontStyleProperty = new RadProperty("CustomFontStyle");

        internal readonly Dictionary<RadProperty, object> Values = new Dictionary<RadProperty, object>();

        private T Get<T>(RadProperty property)
        {
            return Values.TryGetValue(property, out var value) ? (T)value : default(T);
        }

        /// <summary>Text colour.</summary>
        public Color ForeColor { get { return Get<Color>(ForeColorProperty); } set { Values[ForeColorProperty] = value; } }

        /// <summary>Fill colour, drawn when DrawFill is set.</summary>
        public Color BackColor { get { return Get<Color>(BackColorProperty); } set { Values[BackColorProperty] = value; } }

        /// <summary>Whether BackColor is drawn.</summary>
        public bool DrawFill { get { return Get<bool>(DrawFillProperty); } set { Values[DrawFillProperty] = value; } }

        /// <summary>Colours of the fill gradient (kept).</summary>
        public int NumberOfColors { get { return Get<int>(NumberOfColorsProperty); } set { Values[NumberOfColorsProperty] = value; } }

        /// <summary>Bottom border colour.</summary>
        public Color BorderBottomColor { get { return Get<Color>(BorderBottomColorProperty); } set { Values[BorderBottomColorProperty] = value; } }

        /// <summary>Bottom border width.</summary>
        public float BorderBottomWidth { get { return Get<float>(BorderBottomWidthProperty); } set { Values[BorderBottomWidthProperty] = value; } }

        /// <summary>Font style of the text.</summary>
        public FontStyle CustomFontStyle { get { return Get<FontStyle>(CustomFontStyleProperty); } set { Values[CustomFontStyleProperty] = value; } }

        /// <summary>Clears a property set in code.</summary>
        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            Values.Remove(property);
        }

        /// <summary>Whether a property was set in code.</summary>
        internal bool IsSet(RadProperty property)
        {
            return Values.ContainsKey(property);
        }
    }
}

namespace Telerik.WinControls.Enumerations
{
    /// <summary>How a form's icon is scaled.</summary>
    public enum ImageScaling
    {
        /// <summary>Not scaled.</summary>
        None,
        /// <summary>Scaled to size.</summary>
        SizeToFit
    }

    /// <summary>The waiting bar's animation.</summary>
    public enum WaitingBarStyles
    {
        /// <summary>An indicator sliding through.</summary>
        Indeterminate,
        /// <summary>Moving dashes.</summary>
        Dash,
        /// <summary>A ring of dots.</summary>
        DotsRing,
        /// <summary>A spinner of dots.</summary>
        DotsSpinner,
        /// <summary>A line of dots.</summary>
        DotsLine,
        /// <summary>Rotating rings.</summary>
        RotatingRings,
        /// <summary>Rings and arcs.</summary>
        RingsAndArcs,
        /// <summary>A segmented ring.</summary>
        SegmentedRing
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>The Material theme; accepted, changes nothing.</summary>
    public class MaterialTheme : Component
    {
    }

    /// <summary>The Material blue-grey theme; accepted, changes nothing.</summary>
    public class MaterialBlueGreyTheme : Component
    {
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>A border primitive (the namespace is only imported).</summary>
    public class BorderPrimitive : RadElement
    {
    }
}

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>Grid texts (the namespace is only imported).</summary>
    public class RadGridLocalizationProvider
    {
    }
}

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>A docking position (the namespace is only imported).</summary>
    public enum DockPosition
    {
        /// <summary>Left.</summary>
        Left,
        /// <summary>Right.</summary>
        Right
    }
}
