// Plain stand-in for Unity's ExecuteInEditMode attribute (UnityEngine): editor-only, no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
