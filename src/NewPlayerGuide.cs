/*
 * Shows a looping hand-and-arrow hint for one of four swipe directions and pauses the game until
 * the player swipes that way. Show records the expected direction, starts the matching tween and
 * sets the GameData pause flag. SlideOnDown stores the press position, and SlideOnUp classifies
 * the swipe. Only if the swipe matches the recorded guideType does SetPlayerInput run: it
 * unpauses, stops the tween, hides the hint and forwards the move to PlayerController. When
 * isFinishNewPlayerGuide is set, it also clears the new-player flag and re-enables the back key
 * and touch after half a second.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 新手引导：该脚本功能是播放新手引导动画
/// 提供给逻辑层控制玩家移动
/// </summary>
public class NewPlayerGuide : MonoBehaviour 
{
    public GameObject GuideObj;
    public Transform arrow;
    public Transform hand;

    [HideInInspector]
    public bool isFinishNewPlayerGuide;

    /// <summary>
    /// Z rotations for the arrow, picked by each animation: index 3 (0°) for Left, 0 (180°) for
    /// Right, 1 (90°) for Roll, 2 (270°) for Jump.
    /// </summary>
    private Vector3[] arrowRotate = new Vector3[]{
        new Vector3(0,0,180),
        new Vector3(0,0,90),
        new Vector3(0,0,270),
        new Vector3(0,0,0),
    };

    /// <summary>
    /// The expected direction, set by Show and compared against the classified swipe in SlideOnUp,
    /// so Show must run before a swipe is judged.
    /// </summary>
    private GameGuideType guideType;

    private bool activeInput = false;
    private Vector3 downPos = default(Vector3);
    private Vector3 upPos = default(Vector3);

    public void Init()
    {
        
    }

    public void Show(GameGuideType guideType) {

        this.guideType = guideType;
        GuideObj.SetActive(true);
        // Any other enum value shows the hint object without moving the hand, but the game is
        // still paused below.
        switch (guideType)
        {
            case GameGuideType.Left:
                ShowLeftAnimation();
                break;
            case GameGuideType.Right:
                ShowRightAnimation();
                break;
            case GameGuideType.Jump:
                ShowJumpAnimation();
                break;
            case GameGuideType.Roll:
                ShowRollAnimation();
                break;
        }
		MonoSingletonBase<GameData>.Instance.IsPause = true;
        activeInput = true;
    }

    private void ShowLeftAnimation()
    {
		arrow.localRotation = Quaternion.Euler(arrowRotate[3]);
		hand.localPosition = new Vector3(110,-38,0);
		// The hand slides from x=110 to x=-45 in 0.8s; with the default restart loop it jumps back
		// each cycle, and int.MaxValue loops keep it going until DOTween.Kill(hand) in
		// SetPlayerInput.
		hand.DOLocalMove(new Vector3(-45,-38,0), 0.8f).SetLoops(int.MaxValue).SetEase(Ease.Linear);
    }

    private void ShowRightAnimation()
    {
		arrow.localRotation = Quaternion.Euler(arrowRotate[0]);
		hand.localPosition = new Vector3(-45,-38,0);
		hand.DOLocalMove(new Vector3(110,-38,0), 0.8f).SetLoops(int.MaxValue).SetEase(Ease.Linear);
    }

	/// <summary>
	/// 显示下滑动画
	/// </summary>
	private void ShowRollAnimation()
    {
		arrow.localRotation = Quaternion.Euler(arrowRotate[1]);
		hand.localPosition = new Vector3(32,38,0);
		hand.DOLocalMove(new Vector3(32,-110,0), 0.8f).SetLoops(int.MaxValue).SetEase(Ease.Linear);
    }

	/// <summary>
	/// 显示上滑动画
	/// </summary>
	private void ShowJumpAnimation()
    {
		arrow.localRotation = Quaternion.Euler(arrowRotate[2]);
		hand.localPosition = new Vector3(32,-110,0);
		hand.DOLocalMove(new Vector3(32,38,0), 0.8f).SetLoops(int.MaxValue).SetEase(Ease.Linear);
    }

	private void SlideOnDown()
    {
		downPos = Input.mousePosition;
    }

	private void SlideOnUp()
    {
		upPos = Input.mousePosition;
		float angle = PlayerInputControllor.GetAngle(downPos, upPos);
        // This is the fallback when no branch matches; a swipe under 10 units on both axes, e.g.
        // from (100,100) to (105,104), stays Left.
        GameGuideType inputType = GameGuideType.Left;

		// Horizontal movement over 10 units is checked first, and the angle then splits Right from
		// Jump and Roll.
		if (upPos.x - downPos.x > 10)
        {
			if (angle < 45 && angle > -45)
            {
				inputType = GameGuideType.Right;
			}
			else if (angle >= 45)
            {
				inputType = GameGuideType.Jump;
			}
			else if (angle <= -45)
            {
				inputType = GameGuideType.Roll;
			}
		}
		else if (upPos.x - downPos.x < -10)
        {
			// For leftward swipes the angle signs map the other way: 45 or more means Roll and -45
			// or less means Jump.
			if (angle < 45 && angle > -45)
            {
				inputType = GameGuideType.Left;
			}
			else if (angle >= 45)
            {
				inputType = GameGuideType.Roll;
			}
			else if (angle <= -45)
            {
				inputType = GameGuideType.Jump;
			}
		}
		else if (upPos.y - downPos.y > 10)
        {
			if (upPos.x - downPos.x >= 0)
            {
				if (angle > 45 && angle <= 90)
                {
					inputType = GameGuideType.Jump;
				}
				else if (angle <= 45 && angle >= -45)
                {
					inputType = GameGuideType.Right;
				}
            }
            else if (upPos.x - downPos.x < 0)
            {
				if (angle < -45 && angle >= -89)
                {
					inputType = GameGuideType.Jump;
				}
				else if (angle >= -45)
                {
					inputType = GameGuideType.Left;
				}
			}
        }
		else if (upPos.y - downPos.y < -10)
        {
			if (upPos.x - downPos.x >= 0)
            {
				if (angle >= -90 && angle < -45)
                {
					inputType = GameGuideType.Roll;
				}
				else if (angle >= -45)
				{
					inputType = GameGuideType.Right;
				}
            }
            else if (upPos.x - downPos.x < 0)
            {
				if (angle > 45 && angle < 89)
                {
					inputType = GameGuideType.Roll;
				}
				else if (angle <= 45)
                {
					inputType = GameGuideType.Left;
				}
			}
        }

		// A swipe in any other direction is ignored, leaving the hint shown and the game paused.
		if (inputType == guideType)
        {
			switch (guideType)
            {
				case GameGuideType.Left:
					SetPlayerInput(InputType.Left);
					break;
				case GameGuideType.Right:
					SetPlayerInput(InputType.Right);
					break;
				case GameGuideType.Jump:
					SetPlayerInput(InputType.Up);
					break;
				case GameGuideType.Roll:
					SetPlayerInput(InputType.Down);
					break;
			}
		}
    }

	private IEnumerator HideNewPlayerGuide()
    {
		// Back-key handling and touch come back half a second after the final guide step.
		yield return new WaitForSeconds(0.5f);
		MonoSingletonBase<PublicSceneObject>.Instance.IsReceiveAndroidBackKeyEvent = true;
		PlayerInputControllor.Instance.isCanTouch = true;
	}

	private void KeyInput()
    {
		
	}

    private void SetPlayerInput(InputType userInput)
    {
		// Unpausing happens before the move is forwarded, so the player acts in a running game.
		MonoSingletonBase<GameData>.Instance.IsPause = false;
		DOTween.Kill(hand);
        GuideObj.SetActive(false);
		PlayerController.Instance.SetPlayerInput(userInput);
		GameGuideBox.Instance.Hide();
		if (isFinishNewPlayerGuide)
        {
			SingletonBase<PlayerData>.Instance.SetNewPlayerToFalse();//让新手失效
			PlayerController.Instance.newPlayerGuideCheck.SetActive(false);
			// Started by name, so renaming HideNewPlayerGuide would silently stop it from running.
			StartCoroutine("HideNewPlayerGuide");
		}
		activeInput = false;
	}

    void Update()
    {
        KeyInput();
    }
}
