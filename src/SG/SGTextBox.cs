using System.Windows.Forms;

using Device.Core;

namespace SG
{
    /// <summary>
    /// A TextBox that takes only the characters in InputString (null or empty: any) and at most
    /// MaxByteLength bytes as the radio stores them (0: no limit). Control keys such as backspace
    /// always pass, so editing keeps working.
    /// </summary>
    public class SGTextBox : TextBox
    {
        public string InputString { get; set; }

        public int MaxByteLength { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                if ((!string.IsNullOrEmpty(InputString) && InputString.IndexOf(e.KeyChar) < 0)
                    || (MaxByteLength > 0 && RadioHelper.StringToBytes(text).Length > MaxByteLength))
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }
    }
}
