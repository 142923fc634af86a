using UnityEngine;

/// <summary>
/// 道具类  道具状态机
/// </summary>
public class BossAxeTarget : PropBase {

}
