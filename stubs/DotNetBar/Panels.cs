// Stand-in for a Windows Forms UI library's form and panels: a form, a panel that draws its
// background image and text, an expandable panel with a title bar that collapses it, and a
// group panel with a title.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }

    public class PanelEx : Panel
    {
        public PanelEx()
        {
            Style = new ItemStyle(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public ItemStyle Style { get; }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            if (!Style.BackColor1.Color.IsEmpty && Style.BackColor1.Alpha != 0)
                using (Brush b = new SolidBrush(Style.BackColor1.Color)) g.FillRectangle(b, r);
            Image img = Style.BackgroundImage;
            if (img != null)
            {
                switch (Style.BackgroundImagePosition)
                {
                    case eBackgroundImagePosition.Tile:
                        using (TextureBrush b = new TextureBrush(img)) g.FillRectangle(b, r);
                        break;
                    case eBackgroundImagePosition.Center:
                        g.DrawImage(img, (r.Width - img.Width) / 2, (r.Height - img.Height) / 2, img.Width, img.Height);
                        break;
                    case eBackgroundImagePosition.Left:
                        g.DrawImage(img, 0, (r.Height - img.Height) / 2, img.Width, img.Height);
                        break;
                    default:
                        g.DrawImage(img, r);
                        break;
                }
            }
            Color fore = Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color;
            using (Brush b = new SolidBrush(fore))
            using (StringFormat f = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
                g.DrawString(Markup.ToPlain(Text), Font, b, r, f);
            base.OnPaint(e);
        }
    }

    public class ExpandedChangeEventArgs : EventArgs
    {
    }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    // Collapsed, only the title bar shows; a click on the title toggles when ExpandOnTitleClick.
    public class ExpandablePanel : PanelEx
    {
        private const int TitleHeight = 26;
        private readonly Label title = new Label { BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.ControlLight, TextAlign = ContentAlignment.MiddleCenter };
        private bool expanded = true;

        public ExpandablePanel()
        {
            TitleStyle = new ItemStyle(title);
            title.SetBounds(0, 0, Width, TitleHeight);
            title.Click += delegate { if (ExpandOnTitleClick) Expanded = !Expanded; };
            Controls.Add(title);
        }

        public event ExpandChangeEventHandler ExpandedChanging;
        public event ExpandChangeEventHandler ExpandedChanged;

        public ItemStyle TitleStyle { get; }
        public string TitleText { get { return title.Text; } set { title.Text = value; } }
        public bool ExpandOnTitleClick { get; set; }
        public Rectangle ExpandedBounds { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            title.SetBounds(0, 0, Width, TitleHeight);
            base.OnSizeChanged(e);
        }

        // Autoscaling scales the expanded size as it scales the panel and its children.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            ExpandedBounds = new Rectangle(Location, Size.Round(new SizeF(ExpandedBounds.Width * factor.Width, ExpandedBounds.Height * factor.Height)));
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (value == expanded) return;
                ExpandedChangeEventArgs e = new ExpandedChangeEventArgs();
                ExpandedChanging?.Invoke(this, e);
                if (!value)
                {
                    ExpandedBounds = Bounds;
                    Height = TitleHeight;
                }
                else if (!ExpandedBounds.IsEmpty)
                {
                    Size = ExpandedBounds.Size;
                }
                expanded = value;
                ExpandedChanged?.Invoke(this, e);
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    // A group box; its children, placed below the title by the designer, are moved below it.
    public class GroupPanel : GroupBox
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (Control c in Controls) c.Top += Font.Height;
        }
    }
}
