namespace TorleLia.Data.Json
{
    /// <summary>
    /// A node of the tree. The collection members throw here; JCollection overrides them.
    /// </summary>
    public abstract class JToken
    {
        public JToken(JType type)
        {
            this.Type = type;
        }

        public JType Type
        {
            get;
            private set;
        }

        /// <summary>
        /// The member name the token is held under; null for a root.
        /// </summary>
        public string Name
        {
            get;
            internal set;
        }

        public virtual JToken this[string name]
        {
            get { throw new JInvalidTypeException(this, "this[]"); }
        }

        public virtual JToken Get(string path)
        {
            throw new JInvalidTypeException(this, "Get");
        }
        public virtual JCollection AsCollection()
        {
            throw new JInvalidTypeException(this, "AsCollection");
        }
        public virtual JCollection GetCollection()
        {
            throw new JInvalidTypeException(this, "GetCollection");
        }
        /// <summary>
        /// Gives def when this token is not a collection.
        /// </summary>
        public virtual JCollection OptCollection(JCollection def)
        {
            return def;
        }

        public virtual int Count
        {
            get { throw new JInvalidTypeException(this, "Count"); }
        }
    }
}
