// Plain stand-in for 2D Toolkit's tk2dSprite: keeps the sprite name, colour and scale set on it.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;
    public Color color = new Color(1f, 1f, 1f, 1f);
    public Vector3 scale = new Vector3(1f, 1f, 1f);

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}
