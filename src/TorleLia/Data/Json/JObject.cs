using System.Collections.Generic;

namespace TorleLia.Data.Json
{
    /// <summary>
    /// A JSON object: tokens held by member name.
    /// </summary>
    public class JObject : JCollection
    {
        private readonly Dictionary<string, JToken> members = new Dictionary<string, JToken>();

        public JObject()
            : base(JType.Object)
        { }

        public void Add(string name, JToken token)
        {
            members.Add(name, token);
            token.Name = name;
        }

        /// <summary>
        /// A name that is not held gives a JNone named after it.
        /// </summary>
        public override JToken this[string name]
        {
            get
            {
                JToken token;
                return members.TryGetValue(name, out token) ? token : new JNone(name);
            }
        }

        public override IEnumerator<JToken> GetEnumerator()
        {
            return members.Values.GetEnumerator();
        }

        public override int Count
        {
            get { return members.Count; }
        }
    }
}
