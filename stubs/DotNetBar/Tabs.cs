// Stand-in for a Windows Forms UI library's tab control: a strip of tab buttons (top or left)
// and one page per tab, the selected tab's attached panel alone being shown.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eTabStripStyle { Classic, Office2007Dock }
    public enum eTabStripAlignment { Top, Left }
    public enum eTabLayoutType { FixedWithNavigationBox }

    public class TabStripTabChangedEventArgs : EventArgs
    {
    }

    public static class TabStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    public class TabItem : Component
    {
        internal readonly Button Button = new Button { AutoSize = true, Margin = Padding.Empty, FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageAboveText };

        public TabItem(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public string Text { get { return Button.Text; } set { Button.Text = value; } }
        public Image Image { get { return Button.Image; } set { Button.Image = value; } }
        public Control AttachedControl { get; set; }
        public bool CloseButtonVisible { get; set; }
    }

    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
        public bool UseCustomStyle { get; set; }
    }

    public class TabColorScheme
    {
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabBorder { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabItemBorderDark { get; set; }
        public Color TabItemBorderLight { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public Color TabItemSelectedBorder { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabPanelBorder { get; set; }
        public List<BackgroundColorBlend> TabItemBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public List<BackgroundColorBlend> TabItemHotBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public List<BackgroundColorBlend> TabItemSelectedBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
    }

    public class TabControl : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Dock = DockStyle.Top };
        private eTabStripAlignment tabAlignment;
        private int selectedIndex = -1;

        public TabControl()
        {
            Tabs = new TabCollection(this);
            Controls.Add(strip);
        }

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        public Collection<TabItem> Tabs { get; }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();
        /// <summary>
        /// CanReorderTabs, CloseButtonOnTabsAlwaysDisplayed, ShowFocusRectangle, Style and
        /// TabLayoutType are only stored in this stub and change nothing shown, unlike DotNetBar,
        /// which draws its tabs by them.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
        public Size FixedTabSize { get; set; }
        public Font SelectedTabFont { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public eTabStripAlignment TabAlignment
        {
            get { return tabAlignment; }
            set
            {
                tabAlignment = value;
                strip.Dock = value == eTabStripAlignment.Left ? DockStyle.Left : DockStyle.Top;
                strip.FlowDirection = value == eTabStripAlignment.Left ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            }
        }

        public TabItem SelectedTab
        {
            get { return selectedIndex >= 0 && selectedIndex < Tabs.Count ? Tabs[selectedIndex] : null; }
            set { SelectedTabIndex = Tabs.IndexOf(value); }
        }

        public int SelectedTabIndex
        {
            get { return selectedIndex; }
            set
            {
                TabItem old = SelectedTab;
                selectedIndex = value;
                ShowSelected();
                if (SelectedTab != old) SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs());
            }
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }

        // The strip is docked before the pages so that a page filling the control stays beside it.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            strip.SendToBack();
        }

        private void ShowSelected()
        {
            TabItem selected = SelectedTab;
            foreach (TabItem tab in Tabs)
            {
                tab.Button.AutoSize = FixedTabSize.IsEmpty;
                if (!FixedTabSize.IsEmpty) tab.Button.Size = FixedTabSize;
                tab.Button.BackColor = tab == selected ? Color.White : SystemColors.Control;
                tab.Button.Font = tab == selected && SelectedTabFont != null ? SelectedTabFont : Font;
                if (tab.AttachedControl != null) tab.AttachedControl.Visible = tab == selected;
            }
        }

        private class TabCollection : Collection<TabItem>
        {
            private readonly TabControl owner;

            public TabCollection(TabControl owner) { this.owner = owner; }

            protected override void InsertItem(int index, TabItem item)
            {
                base.InsertItem(index, item);
                owner.strip.Controls.Add(item.Button);
                owner.strip.Controls.SetChildIndex(item.Button, index);
                item.Button.Click += delegate { owner.SelectedTab = item; };
                owner.ShowSelected();
            }
        }
    }
}
