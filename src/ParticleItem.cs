using System.Collections;
using UnityEngine;

public class ParticleItem : MonoBehaviour
{
    private PlayerParticleType pType;

    private float waitTime;

    /// <summary>
    /// The values are kept in fields because a coroutine started by name takes no arguments.
    /// </summary>
    public void StopParticle(PlayerParticleType pType, float waitTime)
    {
        this.pType = pType;
        this.waitTime = waitTime;
        StartCoroutine("IEStopParticle");
    }

    private IEnumerator IEStopParticle()
    {
        yield return new WaitForSeconds(waitTime);
        PlayerParticleController.Instance.HideParticle(pType);
    }
}
