// A stand-in for Unity's UnityEngine.Object: only the members that the library calls.
namespace UnityEngine
{
    /// <summary>
    /// Base of everything Unity keeps as an asset.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// The asset's name
        /// </summary>
        public string name { get; set; }
    }

    /// <summary>
    /// An asset that holds data.
    /// </summary>
    public class ScriptableObject : Object
    {
    }
}
