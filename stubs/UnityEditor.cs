// Stand-in for the Unity editor's UnityEditor classes that the editor scripts derive from: plain, as
// no editor runs here; the example calls the editor's hooks itself.
using System;

namespace UnityEditor
{
    public class Editor : UnityEngine.Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CustomEditor : Attribute
    {
        public CustomEditor(Type inspectedType)
        {
        }
    }

    public class AssetPostprocessor
    {
    }
}
