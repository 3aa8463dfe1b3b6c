using System;

namespace CSSEditor
{
    /// <summary>
    /// Old and new value of a style property whose value was set.
    /// </summary>
    public class StylePropertyValueChangedEventArgs : EventArgs
    {
        private readonly string _oldValue;
        private readonly string _newValue;

        public StylePropertyValueChangedEventArgs(string oldValue, string newValue)
        {
            _oldValue = oldValue;
            _newValue = newValue;
        }

        public string OldValue
        {
            get { return _oldValue; }
        }

        public string NewValue
        {
            get { return _newValue; }
        }
    }
}
