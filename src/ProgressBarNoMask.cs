/*
 * Shows progress by setting the object's x scale to the value clamped to 0..1: 1.4 gives full
 * width, and y and z are kept.
 */
using UnityEngine;

/// <summary>
/// 不用遮罩的进度条：按进度缩放条本身的宽度
/// </summary>
public class ProgressBarNoMask : MonoBehaviour
{
    [HideInInspector]
    public float progress = 1;

    public void SetProgress(float value)
    {
        progress = Mathf.Clamp01(value);
        transform.localScale = new Vector3(progress, transform.localScale.y, transform.localScale.z);
    }
}
