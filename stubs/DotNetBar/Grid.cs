// Stand-in for a Windows Forms UI library's grid (a DataGridView with markup label columns and an
// integer column) and its context menu bar: the bar's items' sub-items become the context menu of
// the control it is placed on, PopupOpen being raised before the menu shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BaseItem
    {
        public event EventHandler Click;

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public List<BaseItem> SubItems { get; } = new List<BaseItem>();

        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonItem : BaseItem
    {
        public bool AutoExpandOnClick { get; set; }
    }

    public class PopupOpenEventArgs : EventArgs
    {
    }

    public static class DotNetBarManager
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
    }

    // Hidden itself; gives its parent (and so the controls inside it) the context menu.
    public class ContextMenuBar : Control, ISupportInitialize
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public ContextMenuBar()
        {
            Visible = false;
            menu.Opening += Menu_Opening;
        }

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        public List<BaseItem> Items { get; } = new List<BaseItem>();
        public bool AntiAlias { get; set; }
        public eDockSide DockSide { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) Parent.ContextMenuStrip = menu;
        }

        private void Menu_Opening(object sender, CancelEventArgs e)
        {
            PopupOpen?.Invoke(this, new PopupOpenEventArgs());
            menu.Items.Clear();
            foreach (BaseItem top in Items)
            {
                foreach (BaseItem item in top.SubItems)
                {
                    BaseItem clicked = item;
                    ToolStripMenuItem mi = new ToolStripMenuItem(item.Text) { Name = item.Name, Enabled = item.Enabled };
                    mi.Click += delegate { clicked.RaiseClick(); };
                    menu.Items.Add(mi);
                }
            }
            e.Cancel = menu.Items.Count == 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        public bool SelectAllSignVisible { get; set; }
    }

    // A read-only text column whose cells show their markup as plain text.
    public class DataGridViewLabelXColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewLabelXColumn()
        {
            CellTemplate = new LabelXCell();
            ReadOnly = true;
        }

        public bool EnableMarkup { get; set; }

        private class LabelXCell : DataGridViewTextBoxCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                object v = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                DataGridViewLabelXColumn column = OwningColumn as DataGridViewLabelXColumn;
                return column != null && column.EnableMarkup && v is string ? Markup.ToPlain((string)v) : v;
            }
        }
    }

    public class DataGridViewIntegerInputColumn : DataGridViewTextBoxColumn
    {
    }
}
