namespace QuabeVex.Interop.DB
{
    /// <summary>
    /// Interface for objects that can look up if a name is clashing with other
    /// names in a collection.
    /// </summary>
    public interface IClashChecker
    {
        /// <summary>
        /// True means the name collides with a name already in the collection.
        /// </summary>
        bool IsNameClash(string name);
    }
}
