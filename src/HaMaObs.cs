using UnityEngine;
/// <summary>
/// 哈么
/// </summary>
public class HaMaObs : MonsterBase
{
    
}
