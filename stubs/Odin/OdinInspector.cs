// Stand-in for Sirenix.OdinInspector (Odin Inspector): the serialized base classes and the inspector
// attributes the project uses. Written from the project's callers; the attributes only mark, the base
// classes add nothing (the engine stand-in's Instantiate copies [OdinSerialize] members itself).
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public class SerializedMonoBehaviour : MonoBehaviour
    {
    }

    public class SerializedScriptableObject : ScriptableObject
    {
    }

    public class FoldoutGroupAttribute : Attribute
    {
        public FoldoutGroupAttribute(string groupName)
        {
        }
    }

    public class ButtonAttribute : Attribute
    {
    }

    public class HideReferenceObjectPickerAttribute : Attribute
    {
    }
}
