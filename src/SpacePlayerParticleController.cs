/*
 * Plays a pooled coin effect on the space player. Init must run first, because it fetches the
 * "ParticlePool" pool that the first ShowParticle spawns from. The spawned effect is kept at this
 * object's origin and re-enabled on later calls. With autoStop, a coroutine stops and hides it
 * after waitTime seconds.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// 太空关玩家身上的特效
/// </summary>
public class SpacePlayerParticleController : MonoBehaviour
{
    public static SpacePlayerParticleController Instance;

    private SpawnPool particlePool;

    private Transform particleTran;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        particlePool = PoolManager.Pools["ParticlePool"];
    }

    /// <summary>
    /// Every type shows the one coin effect that follows the space player; a repeat call restarts it.
    /// </summary>
    public void ShowParticle(PlayerParticleType pType, bool autoStop, float waitTime)
    {
        if (particleTran == null)
        {
            particleTran = particlePool.Spawn("FX_jinbi01", transform);
            particleTran.localPosition = Vector3.zero;
        }
        particleTran.gameObject.SetActive(true);
        particleTran.GetComponent<ParticleSystem>().Play();
        if (autoStop)
        {
            // StopCoroutine by name stops only coroutines that were started by name, so
            // StartCoroutine must pass the string.
            StopCoroutine("HideParticle");
            StartCoroutine("HideParticle", waitTime);
        }
    }

    private IEnumerator HideParticle(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        particleTran.GetComponent<ParticleSystem>().Stop();
        particleTran.gameObject.SetActive(false);
    }
}
