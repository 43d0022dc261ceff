// Stand-in for Telerik.WinControls.UI menus (Telerik UI for WinForms): RadMenu over a MenuStrip, RadMenuItem
// over a ToolStripMenuItem, RadDropDownMenu shown as a ContextMenuStrip.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Base of menu items.</summary>
    public class RadMenuItemBase : RadItem
    {
    }

    /// <summary>A menu item; it keeps a ToolStripMenuItem in step with its text, image and visibility.</summary>
    public class RadMenuItem : RadMenuItemBase
    {
        internal readonly ToolStripMenuItem Item = new ToolStripMenuItem();

        /// <summary>Makes an empty item.</summary>
        public RadMenuItem()
        {
            Item.Click += (s, e) => PerformClick();
        }

        /// <summary>Makes an item showing text.</summary>
        public RadMenuItem(string text) : this()
        {
            Text = text;
        }

        /// <inheritdoc/>
        protected override void OnItemChanged()
        {
            Item.Text = Text;
            Item.Image = Image;
            Item.ToolTipText = ToolTipText;
            Item.DisplayStyle = DisplayStyle == DisplayStyle.Image && Image != null ? ToolStripItemDisplayStyle.Image
                : DisplayStyle == DisplayStyle.Text ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            Item.Visible = Visibility == ElementVisibility.Visible;
        }
    }

    /// <summary>A menu bar (docked on top) over a MenuStrip; other controls added to it sit on top of the strip.</summary>
    public class RadMenu : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly MenuStrip strip = new MenuStrip { Dock = DockStyle.Fill };

        /// <summary>Makes the bar.</summary>
        public RadMenu()
        {
            Dock = DockStyle.Top;
            Height = strip.Height;
            Controls.Add(strip);
            Items.Changed = () =>
            {
                strip.Items.Clear();
                strip.Items.AddRange(Items.OfType<RadMenuItem>().Select(i => (ToolStripItem)i.Item).ToArray());
            };
        }

        /// <summary>The menu's items.</summary>
        public RadItemCollection Items { get; } = new RadItemCollection();
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <inheritdoc/>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != strip)
            {
                e.Control.BringToFront();
            }
        }
    }

    /// <summary>A drop-down menu of items, shown as a context menu.</summary>
    public class RadDropDownMenu
    {
        /// <summary>Makes an empty menu.</summary>
        public RadDropDownMenu()
        {
        }

        internal RadDropDownMenu(RadItemCollection items)
        {
            Items = items;
        }

        /// <summary>The menu's items.</summary>
        public RadItemCollection Items { get; } = new RadItemCollection();

        /// <summary>Shows the menu at location in control; an empty menu shows nothing.</summary>
        public void Show(Control control, Point location)
        {
            if (strip == null)
            {
                var items = Items.OfType<RadMenuItem>().Select(i => (ToolStripItem)i.Item).ToArray();
                if (items.Length == 0)
                {
                    return;
                }
                // One strip a menu: Mono shows nothing once its items have moved to another strip.
                strip = new ContextMenuStrip();
                strip.Items.AddRange(items);
            }
            strip.Show(control, location);
        }

        private ContextMenuStrip strip;
    }
}
