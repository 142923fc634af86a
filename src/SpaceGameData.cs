/// <summary>
/// 太空关卡的数据: its own pause flag and the speed the space sections scroll at.
/// </summary>
public class SpaceGameData : MonoSingletonBase<SpaceGameData>
{
    public bool IsPause;
    public float runSpeed;
    public float maxRunSpeed;

    public void Init()
    {
        IsPause = false;
        runSpeed = 0;
        maxRunSpeed = 20;
    }
}
