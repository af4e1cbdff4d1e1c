using System;
using System.Windows.Forms;

namespace Gain.Settings
{
    /// <summary>
    /// A NumericUpDown that ValueRange configures. RealValue is the value in shown units, kept
    /// inside Minimum..Maximum.
    /// </summary>
    class NumericInput : NumericUpDown
    {
        public string Label { get; set; }

        public string Postfix { get; set; }

        public decimal RealValue
        {
            get
            {
                return Value;
            }
            set
            {
                Value = Math.Min(Math.Max(value, Minimum), Maximum);
            }
        }

        public void SetDecimalPlaces(int places)
        {
            DecimalPlaces = places;
        }
    }
}
