/*
 * Pairs a display text with a value for a list control, and shows the text through ToString.
 */
namespace Melbetia.Windows.Obnero
{
    public class ComboBoxItem<T>
    {
        private string text;
        private T value;

        public ComboBoxItem(string text, T value)
        {
            // Null text becomes empty, so Text and ToString never return null; the parameterless
            // constructor keeps the same rule.
            this.text = text ?? string.Empty;
            this.value = value;
        }

        public ComboBoxItem()
        {
            this.text = string.Empty;
            this.value = default;
        }

        public override string ToString()
        {
            return text;
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        public T Value
        {
            get
            {
                return value;
            }
        }
    }
}
