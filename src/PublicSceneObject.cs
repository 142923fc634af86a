/// <summary>
/// 各场景共用的对象，记录是否响应安卓返回键
/// </summary>
public class PublicSceneObject : MonoSingletonBase<PublicSceneObject>
{
    /// <summary>
    /// Starts true on each instance. This class only holds the value.
    /// </summary>
    public bool IsReceiveAndroidBackKeyEvent = true;
}
