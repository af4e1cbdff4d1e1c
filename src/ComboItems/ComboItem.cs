using System.Runtime.CompilerServices;

namespace ComboItems
{
    /// <summary>
    /// Pairs a display text with a value. ToString supplies the text that the ComboBox shows.
    /// </summary>
    internal class ComboItem
    {
        private string _text;

        /// <summary>
        /// The value is kept as an object. ListItemSink reads it back with Convert.ToInt32, so it
        /// must be convertible to int.
        /// </summary>
        private object _value;

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _text = value;
            }
        }

        public object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _value = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return _text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComboItem(string text, object value)
        {
            _text = text;
            _value = value;
        }
    }
}
