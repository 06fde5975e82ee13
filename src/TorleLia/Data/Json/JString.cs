/*
 * Holds one JSON string as a token tagged with the String type; its text is set once, at
 * construction.
 */
namespace TorleLia.Data.Json
{
    public class JString : JToken
    {
        public JString(string value)
            : base(JType.String)
        {
            this.Value = value;
        }

        public string Value
        {
            get;
            private set;
        }
    }
}
