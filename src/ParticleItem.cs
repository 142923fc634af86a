using System.Collections;
using UnityEngine;

public class ParticleItem : MonoBehaviour
{
    private PlayerParticleType pType;

    private float waitTime;

    /// <summary>
    /// The values are kept in fields because a coroutine started by name takes no arguments; each
    /// run reads them as it starts, before the next call can change them.
    /// </summary>
    public void StopParticle(PlayerParticleType pType, float waitTime)
    {
        this.pType = pType;
        this.waitTime = waitTime;
        StartCoroutine("IEStopParticle");
    }

    private IEnumerator IEStopParticle()
    {
        PlayerParticleType type = pType;
        yield return new WaitForSeconds(waitTime);
        PlayerParticleController.Instance.HideParticle(type);
    }
}
