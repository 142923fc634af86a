/*
 * Shows and hides effects attached to the player, at most one per PlayerParticleType, using a
 * PathologicalGames spawn pool. Init must run first: it sets Instance, looks up the pool named
 * ParticlePool and creates the table that maps each type to its spawned Transform. ShowParticle
 * restarts a cached effect or spawns and caches a new one, and can hand it to a ParticleItem with
 * a wait time. HideParticle stops it, returns it to the pool and drops it from the table, so the
 * next show spawns again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerParticleController : MonoBehaviour {
    public static PlayerParticleController Instance;

    private PathologicalGames.SpawnPool particlePool;
    private Transform particleTran;
    private ParticleSystem particlePS;
    /// <summary>
    /// Keyed by the PlayerParticleType value, so repeated shows of a type reuse the same instance.
    /// </summary>
    private Hashtable particleTable;
    private ParticleItem particleItem;

    public void Init() {
        Instance = this;
        particlePool = PathologicalGames.PoolManager.Pools["ParticlePool"];
        particleTable = new Hashtable();
    }

    public void ShowParticle(PlayerParticleType pType, bool autoStop = false, float waitTime = 0) {
        if (particleTable.ContainsKey(pType)) {
            particleTran = (Transform)particleTable[pType];
            // Deactivating and then reactivating restarts the effect from its beginning, even
            // while it is still playing.
            particleTran.gameObject.SetActive(false);
            particleTran.gameObject.SetActive(true);
            particlePS = particleTran.GetComponent<ParticleSystem>();
            if (particlePS != null) {
                particlePS.Play();
            }
            if (autoStop) {
                particleItem = particleTran.GetComponent<ParticleItem>();
                if (particleItem == null)
                    particleItem = particleTran.gameObject.AddComponent<ParticleItem>();

                particleItem.StopParticle(pType, waitTime);
            }
            return;
        }
        // GetCoin, GetProp and GetPower spawn the same prefab name, but each type still gets its
        // own instance in the table.
        switch (pType) {
            case PlayerParticleType.Roll:
                particleTran = particlePool.Spawn("FX_gundongyan01", transform.parent);
                break;
            case PlayerParticleType.Fly:
                // Fly and Attack spawn nothing here and are never cached.
                return;
            case PlayerParticleType.Change:
                particleTran = particlePool.Spawn("FX_bianda01_hg", transform.parent);
                break;
            case PlayerParticleType.SpeedUp:
                particleTran = particlePool.Spawn("FX_jiasu01", transform.parent);
                break;
            case PlayerParticleType.Magnet:
                particleTran = particlePool.Spawn("FX_citie01", transform.parent);
                break;
            case PlayerParticleType.Shield:
                particleTran = particlePool.Spawn("FX_hudun01", transform.parent);
                break;
            case PlayerParticleType.GetCoin:
                particleTran = particlePool.Spawn("FX_jinbi01", transform.parent);
                break;
            case PlayerParticleType.GetProp:
                particleTran = particlePool.Spawn("FX_jinbi01", transform.parent);
                break;
            case PlayerParticleType.GetScore:
                particleTran = particlePool.Spawn("FX_jifen01", transform.parent);
                break;
            case PlayerParticleType.GetPower:
                particleTran = particlePool.Spawn("FX_jinbi01", transform.parent);
                break;
            case PlayerParticleType.Attack:
                return;
            case PlayerParticleType.HuLuFly:
                particleTran = particlePool.Spawn("FX_baohulu01", transform.parent);
                break;
            default:
                break;
        }
        // Reparenting under this object with zero local position and rotation makes the effect
        // follow the player.
        particleTran.parent = this.transform;
        particleTran.localPosition = Vector3.zero;
        particleTran.localEulerAngles = Vector3.zero;
        particleTran.gameObject.SetActive(true);
        particlePS = particleTran.GetComponent<ParticleSystem>();
        if (particlePS != null) {
            particlePS.Play();
        }
        // The ContainsKey check above ensures the key is new here, so Add does not throw.
        particleTable.Add(pType, particleTran);

        if (autoStop) {
            particleItem = particleTran.GetComponent<ParticleItem>();
            if (particleItem == null)
                particleItem = particleTran.gameObject.AddComponent<ParticleItem>();

            particleItem.StopParticle(pType, waitTime);
        }
    }


    /// <summary>
    /// Does nothing for a type that is not currently cached.
    /// </summary>
    public void HideParticle(PlayerParticleType pType) {
        if(!particleTable.ContainsKey(pType))
            return;

        particleTran = (Transform)particleTable[pType];
        particlePS = particleTran.GetComponent<ParticleSystem>();
        if(particlePS != null) {
            particlePS.Stop();
        }
        particleTran.gameObject.SetActive(false);
        particlePool.Despawn(particleTran);
        // Removing the entry makes the next ShowParticle for this type spawn a fresh instance from
        // the pool.
        particleTable.Remove(pType);
    }
}
