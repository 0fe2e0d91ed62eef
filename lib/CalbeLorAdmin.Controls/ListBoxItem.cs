namespace CalbeLorAdmin.Controls
{
    /// <summary>An entry of a list or combo box: the text it shows and the value it stands for.</summary>
    public class ListBoxItem
    {
        public ListBoxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }

        public object Value { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
