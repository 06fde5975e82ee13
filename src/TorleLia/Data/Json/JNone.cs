namespace TorleLia.Data.Json
{
    /// <summary>
    /// Stands for a member that is not there.
    /// </summary>
    public class JNone : JToken
    {
        public JNone(string name)
            : base(JType.None)
        {
            this.Name = name;
        }
    }
}
