/*
 * Eases the camera's local position and angle toward targets for each mode on every physics step,
 * and CameraController chooses the mode through SetCameraType. Init takes the current pos and
 * angle as the Normal targets, so it must run before any mode change; CameraController.Init calls
 * it. StartGame and WinGame set modes that FixedUpdate skips, and the camera is moved by a DOTween
 * tween instead.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFollow : MonoBehaviour {
	public static CameraFollow					Instance;
	public Transform target;                                                                
	
	private Vector3 targetPos;
	private Vector3 targetAngle;
	private Vector3 origPos;
	private Vector3 origAngle;
	
	/// <summary>
	/// Overwritten on each step by FixedUpdate; its value when Init runs becomes the Normal
	/// position.
	/// </summary>
	public Vector3 pos                          = new Vector3(0, 4.2f, -7.5f);						        //摄像机位置
	public Vector3 angle                        = new Vector3(14, 0, 0);						                //摄像机角度

    public Vector3 StartGamePos                 = Vector3.zero;
	
	private CameraType cameraType				= CameraType.Normal;
	private float changeSpeed = 5;
	
	void Awake() {
		Instance								= this;
	}

    public void Init()
    {
        // The camera starts at StartGamePos, so that StartGame can move it in to origPos.
        transform.localPosition                  = StartGamePos;
		
		targetPos								= pos;
		targetAngle								= angle;
		
		origPos									= pos;
		origAngle								= angle;
	}

    void FixedUpdate()
    {
        // In StartGame and WinGame the position and angle are left alone, so their move tweens are
        // not overridden.
        if (cameraType == CameraType.StartGame || cameraType == CameraType.WinGame)
        {
            return;
        }
		
		// t is changeSpeed times the fixed step, which is 0.1 at 0.02 s, so a move from z -7.5
		// toward -20 gives -8.75 on the first step.
		pos 									= Vector3.Lerp(pos, targetPos, changeSpeed * Time.deltaTime);
		angle 									= Vector3.Lerp(angle, targetAngle, changeSpeed * Time.deltaTime);
		transform.localPosition		  			= pos;
        transform.localEulerAngles              = angle;
    }

    public void SetCameraType(CameraType cType)
    {
        cameraType                              = cType;

        // No speed is set here, so changeSpeed stays 5 in every mode.
        switch (cType)
        {
            case CameraType.Normal:
                targetPos			            = origPos;
                targetAngle                     = origAngle;
                break;

            case CameraType.SingleLane:
                targetPos			            = new Vector3(0, 4, -20);
                targetAngle                     = new Vector3(0, 7, 0);
                break;

            case CameraType.ClimbWall:
                targetPos			            = new Vector3(0, 2, -7.5f);
                targetAngle                     = Vector3.zero;
                break;

            // Keeps the original angle and only pulls back and up; the tilt comes from
            // CameraController.
            case CameraType.Cliff:
                targetPos			            = new Vector3(0, 9.1f, -16.2f);
                targetAngle                     = origAngle;
                break;

            // CameraController has no case for this mode and keeps its previous rotation targets.
            case CameraType.BossSpeedUp:
                targetPos			            = new Vector3(0, 4.2f, -20);
                targetAngle                     = origAngle;
                break;

            default:
                break;
        }
    }
    
    public void StartGame()
    {
        SetCameraType(CameraType.StartGame);
        // The camera stays in StartGame mode after this move ends at 2.5 s, until
        // CameraController's last tween switches both scripts to Normal at 4 s.
        transform.DOLocalMove(origPos, 1.5f).SetDelay(1);
    }

    public void WinGame()
    {
        SetCameraType(CameraType.WinGame);
        // Returns to the start position over 1 s while CameraController tilts to -15.
        transform.DOLocalMove(StartGamePos, 1);
    }
}
