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

    private Hashtable particleTable = new Hashtable();

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        particlePool = PoolManager.Pools["ParticlePool"];
    }

    /// <summary>
    /// One effect per type follows the space player; a repeat call restarts it.
    /// </summary>
    public void ShowParticle(PlayerParticleType pType, bool autoStop = false, float waitTime = 0)
    {
        Transform particleTran = (Transform)particleTable[pType];
        if (particleTran == null)
        {
            particleTran = particlePool.Spawn("FX_jinbi01", transform);
            particleTran.localPosition = Vector3.zero;
            particleTable.Add(pType, particleTran);
        }
        particleTran.gameObject.SetActive(true);
        particleTran.GetComponent<ParticleSystem>().Play();
        if (autoStop)
        {
            StopCoroutine("HideParticle");
            StartCoroutine("HideParticle", new object[] { pType, waitTime });
        }
    }

    private IEnumerator HideParticle(object[] args)
    {
        yield return new WaitForSeconds((float)args[1]);
        Transform particleTran = (Transform)particleTable[args[0]];
        particleTran.GetComponent<ParticleSystem>().Stop();
        particleTran.gameObject.SetActive(false);
    }
}
