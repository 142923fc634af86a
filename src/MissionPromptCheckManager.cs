using UnityEngine;

/// <summary>
/// 任务提示箭头（ArrowEffect）的回收
/// </summary>
public class MissionPromptCheckManager
{
    private static MissionPromptCheckManager instace;

    public static MissionPromptCheckManager Instace
    {
        get
        {
            if (instace == null)
            {
                instace = new MissionPromptCheckManager();
            }
            return instace;
        }
    }

    public void Recycle(Transform arrow)
    {
        PathologicalGames.PoolManager.Pools["ItemPool"].Despawn(arrow);
    }
}
