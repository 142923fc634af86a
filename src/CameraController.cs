/*
 * Smooths the camera's local rotation toward target angles for each mode on every physics step,
 * and uses its local position only for a brief sideways shake. SetCameraType picks the targets and
 * passes the same mode to CameraFollow, so both scripts switch together. StartGame and WinGame set
 * modes that FixedUpdate skips, which leaves rotation to DOTween tweens. StartGame's last tween
 * puts both scripts back into Normal. Init reaches CameraFollow through its static Instance, so it
 * must run after both Awake calls.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class CameraController : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other scripts reach.
	/// </summary>
	public static CameraController					Instance;
	public float angleY = 0.0f;					//Y轴旋转的角度；
	public float angleX = 0.0f;					//X轴旋转的角度；
	
	private float origYAngle;
	/// <summary>
	/// Angle that angleY eases toward, chosen by SetCameraType.
	/// </summary>
	private float targetYAngle;
	private float origXAngle;
	private float targetXAngle;
	
	public Vector3 StartGameRotation			= Vector3.zero;

    private Vector3 shakeRandomValue            = Vector3.zero;											//随机震动值

    private CameraType cameraType               = CameraType.Normal;
    /// <summary>
    /// Scales the share of the remaining gap closed on each step, as traced in FixedUpdate.
    /// </summary>
    private float changeSpeed                   = 5;
	
	void Awake() {
		Instance                                = this;
	}

    public void Init()
    {
        // Sets the start rotation directly, but FixedUpdate later writes the rotation from angleX
        // and angleY.
        transform.localRotation                 = Quaternion.Euler(StartGameRotation);
		
		CameraFollow.Instance.Init();
	
        shakeRandomValue                        = Vector3.zero;
	}

    void FixedUpdate()
    {
        // In StartGame and WinGame the rotation is left alone, so their rotation tweens are not
        // overwritten every step.
        if (cameraType == CameraType.StartGame || cameraType == CameraType.WinGame)
        {
            return;
        }
        
        // Inside FixedUpdate Time.deltaTime is the fixed step, so with changeSpeed 5 and a 0.02 s
        // step t is 0.1: an angleY of 0 heading for -40 becomes -4, then -7.6, closing ten percent
        // of the gap each step.
        angleY                                  = Mathf.Lerp(angleY, targetYAngle, changeSpeed * Time.deltaTime);
        angleX                                  = Mathf.Lerp(angleX, targetXAngle, changeSpeed * Time.deltaTime);
                                                
        transform.localEulerAngles              = new Vector3(angleX, angleY, 0);
        // The shake offset reaches the camera only here, so it has no effect in StartGame or
        // WinGame.
        transform.localPosition                 = shakeRandomValue;               //设置摄像机的位置
    }

    public void SetCameraType(CameraType cType)
    {
        cameraType                              = cType;

        // Passed on in the same call so that position and rotation change mode together.
        CameraFollow.Instance.SetCameraType(cType);

        // StartGame, WinGame and BossSpeedUp fall into default and keep the previous targets.
        switch (cType)
        {
            case CameraType.Normal:
                 targetYAngle                   = origYAngle;
                 targetXAngle                   = origXAngle;
                 changeSpeed                    = 5;
                break;

            case CameraType.SingleLane:
                 targetYAngle                   = -40;
                 targetXAngle                   = origXAngle;
                 changeSpeed                    = 5;
                break;

            case CameraType.ClimbWall:
                targetYAngle                    = -90;
                targetXAngle                    = origXAngle;
                changeSpeed                     = 5;
                break;

            case CameraType.Cliff:
                targetYAngle                    = 0;
                targetXAngle                    = -81;
                // At speed 1 and a 0.02 s step t is 0.02, so the tilt to -81 eases five times more
                // slowly than in the other modes.
                changeSpeed                     = 1;
                break;

            default:
                break;
        }
    }

    public void StartGame()
    {
        SetCameraType(CameraType.StartGame);

        CameraFollow.Instance.StartGame();
        // Both tweens start now but are delayed: this one runs from 0.5 s to 2.5 s, and the next
        // one takes over at 2.5 s and ends at 4 s.
        transform.DOLocalRotate(new Vector3(-25, 0, 0), 2).SetDelay(0.5f);
        // Going back to Normal on completion lets FixedUpdate drive the rotation again.
        transform.DOLocalRotate(Vector3.zero, 1.5f).SetDelay(2.5f).OnComplete(() => SetCameraType(CameraType.Normal));
    }
    
    public void WinGame()
    {
        SetCameraType(CameraType.WinGame);
        CameraFollow.Instance.WinGame();
        transform.DOLocalRotate(new Vector3(-15, 0, 0), 1);
    }
    
    public void ActiveShake()
    {
        // Each call starts a separate coroutine.
        StartCoroutine(ShakeCamera());
    }
    
    private IEnumerator ShakeCamera()
    {
        float elapsed = 0;
        // Runs for about a quarter second of frames and sets one random X offset per frame. The
        // range of -0.5 to 0.2 leans to the left.
        while (elapsed <= 0.25f)
        {
            elapsed += Time.smoothDeltaTime;
            shakeRandomValue.x = Random.Range(-0.5f, 0.2f);
            yield return 0;
        }
        shakeRandomValue = Vector3.zero;
    }
}
