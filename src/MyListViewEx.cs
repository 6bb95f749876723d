/*
 * Keeps selection visible when the list loses focus by painting selected rows with a fixed color.
 * The constructor reads that color from the global Office 2007 renderer. Selection changes and
 * leaving the control repaint all rows white and then the selected rows with that color. Entering
 * the control resets row backgrounds to white.
 */
using System;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using System.Drawing;
using System.Windows.Forms;

namespace CX1200Test
{
    // ListViewEx
    public class MyListViewEx : ListViewEx
    {
        private readonly Color BgColor;

        public MyListViewEx()
        {
            // If the global renderer is not an Office2007Renderer, BgColor keeps its default
            // value.
            Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
            if (renderer != null)
            {
                Office2007ColorTable colorTable = renderer.ColorTable;
                // Only the gradient's start color is used, because BackColor takes a single color.
                this.BgColor = colorTable.ListViewEx.SelectionBackground.Start;
            }
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Repainting before the base call means SelectedIndexChanged handlers already see the
            // updated colors.
            PaintBackGroundOfSelectedItems();

            base.OnSelectedIndexChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            if (this.Items != null)
            {
                foreach (ListViewItem item in this.Items)
                {
                    // Only item-level BackColor is reset here; subitem colors set earlier stay as
                    // they were.
                    item.BackColor = Color.White;
                }
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            PaintBackGroundOfSelectedItems();
            base.OnLeave(e);
        }

        /// <summary>
        /// Whitening every row first matters: without it, rows that were deselected would keep
        /// BgColor.
        /// </summary>
        internal void PaintBackGroundOfSelectedItems()
        {
            if (this.Items != null)
            {
                foreach (ListViewItem item in this.Items)
                {
                    item.BackColor = Color.White;
                    for (int i = 0; i < item.SubItems.Count; i++)
                    {
                        item.SubItems[i].BackColor = Color.White;
                    }
                }
            }
            if (this.SelectedItems != null)
            {
                foreach (ListViewItem item in this.SelectedItems)
                {
                    item.BackColor = BgColor;
                    for (int i = 0; i < item.SubItems.Count; i++)
                    {
                        item.SubItems[i].BackColor = BgColor;
                    }
                }
            }

        }
    }
}
