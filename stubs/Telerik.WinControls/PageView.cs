// Stand-in for Telerik.WinControls.UI.RadPageView (Telerik UI for WinForms): a TabControl whose pages are
// TabPages; Pages holds every page, and a page's Item.Visibility takes its tab out of the TabControl
// (Hidden/Collapsed) or puts it back in its original place (Visible).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>How the pages are presented (kept; tabs are always shown on top).</summary>
    public enum PageViewMode
    {
        /// <summary>Tabs.</summary>
        Strip,
        /// <summary>Stacked headers.</summary>
        Stack,
        /// <summary>Outlook-like.</summary>
        Outlook,
        /// <summary>Explorer bar.</summary>
        ExplorerBar,
        /// <summary>Backstage (tabs on the left).</summary>
        Backstage
    }

    /// <summary>Buttons shown on the tab strip (kept).</summary>
    [Flags]
    public enum StripViewButtons
    {
        /// <summary>None.</summary>
        None = 0,
        /// <summary>Scroll buttons.</summary>
        Scroll = 1,
        /// <summary>Close button.</summary>
        Close = 2,
        /// <summary>List of items.</summary>
        ItemList = 4,
        /// <summary>Shown as needed.</summary>
        Auto = 8
    }

    /// <summary>The tab strip of a page view (settings kept).</summary>
    public class RadPageViewStripElement : RadElement
    {
        /// <summary>Buttons on the strip (kept).</summary>
        public StripViewButtons StripButtons { get; set; }
    }

    /// <summary>The tab of a page; its Visibility shows or removes the tab.</summary>
    public class RadPageViewItem : RadItem
    {
        private readonly RadPageViewPage page;

        internal RadPageViewItem(RadPageViewPage page)
        {
            this.page = page;
        }

        /// <inheritdoc/>
        protected override void OnVisibilityChanged()
        {
            page.Owner?.UpdateTab(page);
        }
    }

    /// <summary>A page: a TabPage with its tab item.</summary>
    public class RadPageViewPage : TabPage
    {
        internal RadPageView Owner;

        /// <summary>Makes a page.</summary>
        public RadPageViewPage()
        {
            Item = new RadPageViewItem(this);
        }

        /// <summary>The page's tab.</summary>
        public RadPageViewItem Item { get; }
        /// <summary>Size of the tab (kept).</summary>
        public SizeF ItemSize { get; set; }
    }

    /// <summary>Every page of a page view, shown or not, in the order added.</summary>
    public class RadPageViewPageCollection : IEnumerable<RadPageViewPage>
    {
        internal readonly List<RadPageViewPage> List = new List<RadPageViewPage>();

        /// <summary>Number of pages.</summary>
        public int Count => List.Count;
        /// <summary>The page at index.</summary>
        public RadPageViewPage this[int index] => List[index];
        /// <summary>The page named name, or null.</summary>
        public RadPageViewPage this[string name] => List.FirstOrDefault(p => p.Name == name);
        /// <summary>Enumerates the pages.</summary>
        public IEnumerator<RadPageViewPage> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }

    /// <summary>A page view over a TabControl.</summary>
    public class RadPageView : TabControl, ISupportInitialize
    {
        /// <summary>Raised after another page is selected.</summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>Every page, shown or not.</summary>
        public RadPageViewPageCollection Pages { get; } = new RadPageViewPageCollection();
        /// <summary>The tab strip element.</summary>
        public RadPageViewStripElement ViewElement { get; } = new RadPageViewStripElement();
        /// <summary>How pages are presented (kept).</summary>
        public PageViewMode ViewMode { get; set; }
        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>Child element at index (the tab strip).</summary>
        public RadElement GetChildAt(int index) => ViewElement;

        /// <summary>The selected page; only shown pages can be selected.</summary>
        public RadPageViewPage SelectedPage
        {
            get { return SelectedTab as RadPageViewPage; }
            set { if (value != null && TabPages.Contains(value)) { SelectedTab = value; } }
        }

        /// <inheritdoc/>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RadPageViewPage page && !Pages.List.Contains(page))
            {
                Pages.List.Add(page);
                page.Owner = this;
            }
        }

        /// <inheritdoc/>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void UpdateTab(RadPageViewPage page)
        {
            bool show = page.Item.Visibility == ElementVisibility.Visible;
            bool shown = TabPages.Contains(page);
            TabPage selected = SelectedTab;
            if (show && !shown)
            {
                int index = Pages.List.TakeWhile(p => p != page).Count(p => TabPages.Contains(p));
                TabPages.Insert(index, page);
            }
            else if (!show && shown)
            {
                TabPages.Remove(page);
            }
            // Mono keeps the selected index, not the selected page, when tabs before it come or go.
            if (selected != null && selected != SelectedTab && TabPages.Contains(selected))
            {
                SelectedTab = selected;
            }
        }
    }
}
