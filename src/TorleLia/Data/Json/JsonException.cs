/*
 * An Exception that carries only a message and adds no data of its own.
 */
using System;

namespace TorleLia.Data.Json
{
    public class JsonException : Exception
    {
        public JsonException(string message)
            : base(message)
        { }
    }
}
