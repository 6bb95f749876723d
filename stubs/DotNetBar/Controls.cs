// Stand-in for a Windows Forms UI library's simple controls: a label showing its markup as plain
// lines, a button, a check box whose change can be cancelled, a combo box, a text box with a
// watermark, a list view and an image box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Control
    {
        private StringAlignment textAlignment;
        private StringAlignment textLineAlignment = StringAlignment.Center;
        private bool wordWrap;

        public LabelX()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        /// <summary>
        /// BackgroundStyle is only held here and is never painted. DotNetBar's LabelX draws its
        /// background from this style.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment { get { return textAlignment; } set { textAlignment = value; Invalidate(); } }
        public StringAlignment TextLineAlignment { get { return textLineAlignment; } set { textLineAlignment = value; Invalidate(); } }
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; Invalidate(); } }

        public override Size GetPreferredSize(Size proposedSize)
        {
            using (Graphics g = CreateGraphics())
                return Size.Ceiling(g.MeasureString(Markup.ToPlain(Text), Font));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (AutoSize) Size = GetPreferredSize(Size.Empty);
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush b = new SolidBrush(ForeColor))
            using (StringFormat f = new StringFormat { Alignment = textAlignment, LineAlignment = textLineAlignment })
            {
                if (!wordWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
                e.Graphics.DrawString(Markup.ToPlain(Text), Font, b, ClientRectangle, f);
            }
            base.OnPaint(e);
        }
    }

    public class ButtonX : Button
    {
        private eButtonTextAlignment textAlignment;

        /// <summary>
        /// ColorTable and Style are only stored, so the control keeps the standard Windows Forms
        /// button look. DotNetBar's ButtonX renders itself from these values.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public eButtonTextAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft
                    : value == eButtonTextAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxXChangeEventArgs : CancelEventArgs
    {
    }

    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);

    // CheckedChangedEx is raised once Checked holds the new state, before CheckedChanged;
    // e.Cancel puts the old state back and CheckedChanged is not raised.
    public class CheckBoxX : CheckBox
    {
        private bool reverting;

        public event CheckBoxXChangeEventHandler CheckedChangedEx;

        /// <summary>
        /// BackgroundStyle and Style are stored but have no effect on drawing. DotNetBar's
        /// CheckBoxX uses both when it paints.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (reverting) return;
            CheckBoxXChangeEventArgs a = new CheckBoxXChangeEventArgs();
            CheckedChangedEx?.Invoke(this, a);
            if (a.Cancel)
            {
                reverting = true;
                Checked = !Checked;
                reverting = false;
                return;
            }
            base.OnCheckedChanged(e);
        }
    }

    // A combo box that also draws its items when set to owner draw.
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    // The watermark shows while the box is empty and has no focus.
    public class TextBoxX : TextBox
    {
        private readonly Label watermark = new Label { AutoSize = true, ForeColor = SystemColors.GrayText, BackColor = SystemColors.Window, Location = new Point(1, 1) };

        public TextBoxX()
        {
            watermark.Click += delegate { Focus(); };
            Controls.Add(watermark);
        }

        /// <summary>
        /// Border is never applied, so the box shows the standard TextBox border. DotNetBar's
        /// TextBoxX draws its border from this style.
        /// </summary>
        public ElementStyle Border { get; } = new ElementStyle();
        public string WatermarkText { get { return watermark.Text; } set { watermark.Text = value; } }

        private void ShowWatermark() { watermark.Visible = TextLength == 0 && !Focused; }
        protected override void OnTextChanged(EventArgs e) { ShowWatermark(); base.OnTextChanged(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); ShowWatermark(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); ShowWatermark(); }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class ReflectionImage : PictureBox
    {
        public ReflectionImage() { SizeMode = PictureBoxSizeMode.CenterImage; BackColor = Color.Transparent; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// ReflectionEnabled is only stored here, and the image shows without a reflection.
        /// DotNetBar's ReflectionImage draws a reflection under the image when this is set.
        /// </summary>
        public bool ReflectionEnabled { get; set; }
    }
}
