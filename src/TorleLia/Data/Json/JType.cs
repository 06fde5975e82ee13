/*
 * The kinds a JSON token is tagged with when built; JString passes String.
 */
namespace TorleLia.Data.Json
{
    public enum JType
    {
        None,
        Object,
        String
    }
}
