/*
 * Monster obstacle that adds nothing to MonsterBase.
 */
using UnityEngine;

public class EYuObs : MonsterBase
{
    
}
