/*
 * Immutable pairing of display text with a boolean answer; ToString returns the text, so lists
 * without a template show it.
 */
namespace ZenmeLix.ViewModels
{
    public sealed class YesNoViewModel
    {
        private string text;
        private bool value;

        internal YesNoViewModel(string text, bool value)
        {
            this.text = text;
            this.value = value;
        }

        public string Text
        {
            get { return text; }
        }

        public override string ToString()
        {
            return text;
        }

        public bool Value
        {
            get { return value; }
        }
    }
}
