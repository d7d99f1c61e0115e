// Stand-in for DevExpress.XtraBars and its ribbon (not served by any registry): plain WinForms,
// only the types and members that src/ uses. The ribbon shows its pages as tabs, its groups as
// boxes and its item links as buttons that raise the item's ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void OnItemClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem { }

    /// <summary>
    /// In DevExpress a BarButtonGroup holds item links of its own buttons; here it is a plain item
    /// without links, shown as a single button.
    /// </summary>
    public class BarButtonGroup : BarItem
    {
        public Guid CategoryGuid { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle { PushButton }

    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);

    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(XtraEditors.ButtonPanel.IBaseButton button)
        {
            Button = button;
        }

        public XtraEditors.ButtonPanel.IBaseButton Button { get; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlColorScheme { Orange }

    public enum RibbonControlStyle { Office2010 }

    public class BackstageViewItemEventArgs : EventArgs { }

    public class RibbonForm : Form { }

    /// <summary>A collection that tells its owner of each item added.</summary>
    public class RibbonCollection<T> : Collection<T>
    {
        readonly Action<T> added;

        internal RibbonCollection(Action<T> added)
        {
            this.added = added;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added(item);
        }
    }

    public class RibbonPageGroup : Component
    {
        internal Action Changed;

        public RibbonPageGroup()
        {
            ItemLinks = new RibbonCollection<BarItem>(item => Changed?.Invoke());
        }

        public RibbonCollection<BarItem> ItemLinks { get; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPage : Component
    {
        internal Action Changed;

        public RibbonPage()
        {
            Groups = new RibbonCollection<RibbonPageGroup>(group => { group.Changed = () => Changed?.Invoke(); Changed?.Invoke(); });
        }

        public RibbonCollection<RibbonPageGroup> Groups { get; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        bool initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Pages = new RibbonCollection<RibbonPage>(page => { page.Changed = ShowPages; ShowPages(); });
        }

        /// <summary>
        /// ColorScheme, RibbonStyle, ShowApplicationButton and ShowExpandCollapseButton are only
        /// stored in this stub, while the DevExpress ribbon uses them to decide how it looks.
        /// </summary>
        public RibbonControlColorScheme ColorScheme { get; set; }
        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public BarItem SearchEditItem { get; } = new BarItem();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public RibbonCollection<RibbonPage> Pages { get; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public Utils.DefaultBoolean ShowApplicationButton { get; set; }
        public Utils.DefaultBoolean ShowExpandCollapseButton { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        void ShowPages()
        {
            if (initializing)
                return;
            TabControl old = Controls.Count > 0 ? (TabControl)Controls[0] : null;
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (RibbonPage page in Pages)
            {
                TabPage tab = new TabPage(page.Text);
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    GroupBox box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    FlowLayoutPanel links = new FlowLayoutPanel { AutoSize = true, Location = new System.Drawing.Point(6, 18), WrapContents = false };
                    foreach (BarItem item in group.ItemLinks)
                    {
                        Button button = new Button { Text = item.Caption, AutoSize = true };
                        button.Click += (sender, e) => item.OnItemClick();
                        links.Controls.Add(button);
                    }
                    box.Controls.Add(links);
                    groups.Controls.Add(box);
                }
                tab.Controls.Add(groups);
                tabs.TabPages.Add(tab);
            }
            Controls.Add(tabs);
            if (old != null)
            {
                tabs.SelectedIndex = Math.Min(old.SelectedIndex, tabs.TabCount - 1);
                old.Dispose();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            ShowPages();
        }
    }

    /// <summary>
    /// The DevExpress status bar shows item links of its ribbon; this stub is an empty panel docked
    /// at the bottom.
    /// </summary>
    public class RibbonStatusBar : Panel
    {
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
        }

        public RibbonControl Ribbon { get; set; }
    }
}
