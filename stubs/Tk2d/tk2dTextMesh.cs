// Plain stand-in for 2D Toolkit's tk2dTextMesh: keeps the text set on it.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
