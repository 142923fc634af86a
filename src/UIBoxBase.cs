/*
 * Base class for UI boxes: Show and Hide only toggle the GameObject, and Init and Back do nothing
 * unless overridden.
 */
using UnityEngine;

/// <summary>
/// 所有界面的基类：显示、隐藏即打开、关闭界面物体
/// </summary>
public class UIBoxBase : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void Back()
    {
    }
}
