// Stand-in for a Windows Forms UI library's numeric inputs: up-down boxes holding a value kept
// between MinValue and MaxValue, raising ValueChanged; reading Value takes in typed text.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }

        public new int Value { get { if (UserEdit) ValidateEditText(); return (int)base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
        public bool AllowEmptyState { get; set; }
        public bool ShowUpDown { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class DoubleInput : NumericUpDown
    {
        private string displayFormat;

        public DoubleInput() { Minimum = int.MinValue; Maximum = int.MaxValue; DecimalPlaces = 2; }

        public new double Value { get { if (UserEdit) ValidateEditText(); return (double)base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value)); } }
        public double MinValue { get { return (double)Minimum; } set { Minimum = (decimal)value; } }
        public double MaxValue { get { return (double)Maximum; } set { Maximum = (decimal)value; } }
        public new double Increment { get { return (double)base.Increment; } set { base.Increment = (decimal)value; } }
        public bool AllowEmptyState { get; set; }
        public bool ShowUpDown { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public FreeTextButton ButtonFreeText { get; } = new FreeTextButton();

        // "N<digits>" sets the number of decimals shown.
        public string DisplayFormat
        {
            get { return displayFormat; }
            set
            {
                int places;
                displayFormat = value;
                if (value != null && value.StartsWith("N") && int.TryParse(value.Substring(1), out places)) DecimalPlaces = places;
            }
        }
    }

    public class FreeTextButton
    {
        public eShortcut Shortcut { get; set; }
    }
}
