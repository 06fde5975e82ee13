/*
 * Defines the exception raised when a JSON token is used as the wrong type, and the abstract base
 * for tokens that hold child tokens. JCollection makes each collection enumerable as JTokens and
 * resolves dotted paths by indexing one layer at a time. It answers the collection accessors with
 * itself, while subclasses supply the enumerator and Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorleLia.Data.Json
{
    public class JInvalidTypeException : JsonException
    {
        public JInvalidTypeException(JToken token, string method)
            : this(string.Format("Try to do {0}() on {1} token! (name=\"{2}\")",
                   method, token.Type, token.Name))
        { }

        /// <summary>
        /// A null value is shown as "null" in the message, so building the message does not call
        /// GetType on null.
        /// </summary>
        public JInvalidTypeException(object value, Type targetType)
            : this(string.Format("Can not cast from {0} to {1}!",
                   value != null ? value.GetType().ToString() : "null", targetType))
        { }

        public JInvalidTypeException(string message)
            : base(message)
        { }
    }

    public abstract class JCollection : JToken, IEnumerable, IEnumerable<JToken>
    {
        public JCollection(JType type)
            : base(type)
        { }

        #region IEnumerable

        /// <summary>
        /// The non-generic enumerator delegates to the abstract generic one, so subclasses
        /// implement enumeration only once.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IEnumerable<JToken>

        public abstract IEnumerator<JToken> GetEnumerator();

        #endregion

        /// <summary>
        /// For example, "a.b" splits into ["a","b"], and each name indexes the current token. If a
        /// is a number, step two finds no collection and returns a JNone named "b".
        /// </summary>
        public override JToken Get(string path)
        {
            string[] layers = path.Split('.');
            JToken token = this;

            for (int i = 0; i < layers.Length; i++)
            {
                JCollection temp = token as JCollection;
                if (temp != null)
                {
                    token = temp[layers[i]];
                }
                else
                {
                    return new JNone(layers[i]);
                }
            }

            return token;
        }
        public override JCollection AsCollection()
        {
            return this;
        }
        public override JCollection GetCollection()
        {
            return this;
        }
        /// <summary>
        /// def is ignored because this token is already a collection.
        /// </summary>
        public override JCollection OptCollection(JCollection def)
        {
            return this;
        }

        public abstract override int Count
        {
            get;
        }
    }
}
