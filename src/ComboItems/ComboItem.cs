/*
 * Pairs a display text with any value for list controls. ToString returns the text, so a combo box
 * shows the text while the value travels with the item.
 */
namespace ComboItems
{
    internal class ComboItem
    {
        private string _text;

        private object _value;

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public override string ToString()
        {
            return _text;
        }

        public ComboItem(string text, object value)
        {
            _text = text;
            _value = value;
        }
    }
}
