/*
 * Singleton that spawns named particle effects from ParticlePool, places and plays them, and can
 * return them to the pool after a delay. Awake sets Instance, and Init must then run before any
 * PlayParticle call, since it looks up the pool. Both overloads share the particleTrans field,
 * which only holds the most recently spawned effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class SceneParticleController : MonoBehaviour
{
    private SpawnPool particlePool;
    private Transform particleTrans;

    public static SceneParticleController Instance;

    private void Awake()
    {       
        Instance = this;
    }

    public void Init()
    {
        particlePool = PoolManager.Pools["ParticlePool"];
    }

    public Transform PlayParticle(string name, Vector3 pos, float recycleTime, Transform parent = null)
    {
        particleTrans = particlePool.Spawn(name);
        // When the pool spawns nothing, null is returned to the caller and no recycle is
        // scheduled.
        if (particleTrans == null)
        {
            return null;
        }

        if(parent != null)
        {
            particleTrans.SetParent(parent);
        }
        particleTrans.position = pos;
        particleTrans.localScale = Vector3.one;
        particleTrans.GetComponent<ParticleSystem>().Play();
        // A negative recycleTime schedules nothing, so the caller keeps the instance and must pass
        // it to Recycle itself; zero still schedules a recycle.
        if (recycleTime >= 0)
        {
            StartCoroutine(Recycle(particleTrans, recycleTime));
        }

        return particleTrans;
    }

    public Transform PlayParticle(string name, Vector3 pos, Vector3 forwardDir, float recycleTime, Transform parent = null)
    {
        particleTrans = particlePool.Spawn(name);
        if (particleTrans == null)
        {
            return null;
        }

        if(parent != null)
        {
            particleTrans.SetParent(parent);
        }
        particleTrans.position = pos;
        particleTrans.localScale = Vector3.one;
        // Setting forward rotates the effect so that its z axis points along forwardDir.
        particleTrans.forward = forwardDir;//for rotation;
        particleTrans.GetComponent<ParticleSystem>().Play();
        if (recycleTime >= 0)
        {
            StartCoroutine(Recycle(particleTrans, recycleTime));
        }

        return particleTrans;
    }

    IEnumerator Recycle(Transform trans, float time)
    {
        yield return new WaitForSeconds(time);
        Recycle(trans);
    }

    public void Recycle(Transform trans)
    {
        // Reparenting under this controller first detaches the effect from any parent PlayParticle
        // gave it.
        trans.SetParent(transform);
        particlePool.Despawn(trans);
    }
}
