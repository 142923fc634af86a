// Plain stand-in for EasyFont's EasyFontTextMesh: keeps the text set on it.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string text = "";
}
