/// <summary>
/// 记录当前接收点击事件的界面层
/// </summary>
public class EventLayerController : MonoSingletonBase<EventLayerController>
{
    /// <summary>
    /// Starts at Nothing, the enum's first value, until SetEventLayer changes it.
    /// </summary>
    public EventLayer curEventLayer;

    public void SetEventLayer(EventLayer eventLayer)
    {
        curEventLayer = eventLayer;
    }
}
