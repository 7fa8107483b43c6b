/*
 * Pairs a display string with a value of a struct type such as an enum; ToString returns the
 * string, so list controls show it.
 */
namespace RENNOTIA.Windows.Forms
{
    internal class EnumDetail<T> where T : struct
    {
        private string _text;
        private T _value;

        internal EnumDetail(string text, T value)
        {
            _text = text;
            _value = value;
        }
                
        public string Text
        {
            get { return _text; }
        }

        public T Value
        {
            get { return _value; }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
