// Plain stand-in for Unity's HideInInspector attribute (UnityEngine): editor-only, no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
