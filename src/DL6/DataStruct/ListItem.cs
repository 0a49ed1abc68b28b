namespace DL6.DataStruct
{
    /// <summary>
    /// A combo or list entry that carries an id and is shown by its text.
    /// </summary>
    public class ListItem
    {
        public int Value;
        public string Text;

        public ListItem(int value, string text)
        {
            Value = value;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A list entry that also carries a code, as area and building types do.
    /// </summary>
    public class CodeItem : ListItem
    {
        public string code;

        public CodeItem(int value, string text, string code) : base(value, text)
        {
            this.code = code;
        }
    }
}
