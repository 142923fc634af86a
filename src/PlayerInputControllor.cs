/*
 * Turns keyboard presses and mouse or touch drags into a movement command by writing
 * PlayerController.Instance.inputType, and uses further keys to trigger power-ups and other game
 * actions directly. An outside caller runs CheckInput, which runs KeyInput and then
 * DirectionAngleInput. Each handler is gated by its own flag, the win state, the pause state and
 * isCanTouch. Both handlers share the activeInput flag: a key press or a press-down arms it, and
 * resolving a direction disarms it, so one gesture yields one command. GetAngle converts a drag
 * into a slope angle, which the touch handler maps to a direction.
 */
using DG.Tweening;
using AllEnum;
using System.Collections;
using UnityEngine;

/// <summary>
/// 玩家移动角度控制器
/// </summary>
public class PlayerInputControllor : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it refers to the instance that woke most recently.
    /// </summary>
    public static PlayerInputControllor Instance;

    /// <summary>
    /// Both input sources start disabled and are switched on by Init; CheckInput skips a source
    /// whose flag is false.
    /// </summary>
    public bool keyInput = false;
    public bool touchInput = false;
    /// <summary>
    /// Checked by both handlers, not only the touch one; while it is false, neither keys nor drags
    /// produce commands.
    /// </summary>
    public bool isCanTouch = true;

    /// <summary>
    /// Shared by KeyInput and DirectionAngleInput. While it is true, KeyInput skips the branch that
    /// clears inputType to Null, so the last command stays in place.
    /// </summary>
    private bool activeInput = false;
    /// <summary>
    /// Screen position where the current press began; every drag offset is measured from it.
    /// </summary>
    private Vector2 downPos;

    public void Init() {
        keyInput = true;
        touchInput = true;
        isCanTouch = true;
    }

    private void Awake() {
        Instance = this;
    }

    /// <summary>
    /// KeyInput runs first. In a frame where activeInput is false, it resets inputType to Null
    /// before the touch handler can set a new value in that same frame.
    /// </summary>
    public void CheckInput() {
        if (keyInput && !GameData.Instance.isWin) {
            KeyInput();
        }

        if (touchInput && !GameData.Instance.isWin) {
            DirectionAngleInput();
        }
    }

    /// <summary>
    /// Up and Down commands are refused while the player state is Enlarge or Cliff; IsCanDown tests
    /// the same two states.
    /// </summary>
    private bool IsCanUp {
        get {
            if (GameData.Instance.CurPlayerState == PlayerState.Enlarge || 
                GameData.Instance.CurPlayerState == PlayerState.Cliff)
                return false;
            else
                return true;
        }
    }

    private bool IsCanDown {
        get {
            if (GameData.Instance.CurPlayerState == PlayerState.Enlarge ||
                GameData.Instance.CurPlayerState == PlayerState.Cliff)
                return false;
            else
                return true;
        }
    }

    private void KeyInput() {
        if (GameData.Instance.IsPause) {
            return;
        }

        if (!isCanTouch) {
            return;
        }

        // Input.anyKeyDown is also true on a mouse button press, so a click arms this flag too.
        if (Input.anyKeyDown) {
            activeInput = true;
        }

        if (activeInput) {
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow)) {
                PlayerController.Instance.inputType = InputType.Left;
                activeInput = false;
            }
            else if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow)) {
                PlayerController.Instance.inputType = InputType.Right;
                activeInput = false;
            }
            else if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow)) {
                // Returning here leaves activeInput armed.
                if (!IsCanUp)
                    return;

                PlayerController.Instance.inputType = InputType.Up;
                // Unlike the other directions, Up keeps activeInput armed for 0.2 s through
                // CancleActiveInput. During that time the reset-to-Null branch is skipped, so Up
                // stays in inputType instead of being cleared on the next frame.
                StartCoroutine("CancleActiveInput");
            }
            else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) {
                if (!IsCanDown)
                    return;

                PlayerController.Instance.inputType = InputType.Down;
                activeInput = false;
            }
            else if (Input.GetKeyDown(KeyCode.C)) {
                PlayerController.Instance.StartMagnet(GameData.Instance.magnetTime);
            }
            else if (Input.GetKeyDown(KeyCode.B)) {
            }
            else if (Input.GetKeyDown(KeyCode.J)) {
                PlayerController.Instance.StartSpeedUp(GameData.Instance.speedUpTime);
            }
            else if (Input.GetKeyDown(KeyCode.I)) {
                MissionState.Instance.Win();
            }
            else if (Input.GetKeyDown(KeyCode.Q)) {
                CameraController.Instance.ActiveShake();
            }
            else if (Input.GetKeyDown(KeyCode.E)) {
                PlayerController.Instance.StartEnlarge(GameData.Instance.superPowerTime);
            }
            else if (Input.GetKeyDown(KeyCode.F)) {
                PlayerController.Instance.StartFly(GameData.Instance.aircraftTime);
            }
            else if (Input.GetKeyDown(KeyCode.P)) {
                PlayerController.Instance.StartSpringJump(this.transform.position);
            }
            else if (Input.GetKeyDown(KeyCode.M)) {
                PlayerController.Instance.StartMustKill();
            }
            else if (Input.GetKeyDown(KeyCode.Space)) {
                SpaceGameController.Instance.EnterSpace();
            }
            else if (Input.GetKeyDown(KeyCode.X)) {
                // Subtracts the player's whole current HP in one call.
                GameData.Instance.ReducePlayerHP(GameData.Instance.PlayerHP, false, false);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2)) {
                GameData.Instance.IsItemDoubleCoinState = true;
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3)) {
                GameData.Instance.IsItemDoubleScoreState = true;
            }
        }
        else {
            // Runs on every frame without armed input, so a direction command lasts only until the
            // next frame in which activeInput is false.
            PlayerController.Instance.inputType = InputType.Null;
        }
    }

    private IEnumerator CancleActiveInput() {
        // WaitForSeconds uses scaled time, so this delay stretches while the time scale is
        // lowered.
        yield return new WaitForSeconds(0.2f);
        activeInput = false;
    }

    private void DirectionAngleInput() {
        if (GameData.Instance.IsPause) {
            return;
        }

        if (!isCanTouch) {
            return;
        }

        // A new press records its start point and arms input; the direction is resolved on later
        // frames while the button is held.
        if (Input.GetMouseButtonDown(0)) {
            downPos = Input.mousePosition;
            activeInput = true;
        }
        
        // Each branch that resolves a direction disarms input, so one drag issues at most one
        // command until the next press.
        if (Input.GetMouseButton(0) && activeInput) {
            float angle = GetAngle(downPos, Input.mousePosition);

            // Horizontal travel beyond 10 pixels is tested first, so a drag only reaches the
            // vertical branches while its x offset stays within -10..10. Example: +20 x and +40 y
            // give atan(2) ≈ 63.4°, so Up.
            if (Input.mousePosition.x - downPos.x > 10) {
                if (angle < 45 && angle > -45) {
                    PlayerController.Instance.inputType = InputType.Right;
                    activeInput = false;
                }
                else if (angle >= 45) {
                    if (!IsCanUp)
                        return;

                    PlayerController.Instance.inputType = InputType.Up;
                    activeInput = false;
                }
                else if (angle <= -45) {
                    if (!IsCanDown)
                        return;

                    PlayerController.Instance.inputType = InputType.Down;
                    activeInput = false;
                }
            }       
            else if (Input.mousePosition.x - downPos.x < -10) {
                if (angle < 45 && angle > -45) {
                    PlayerController.Instance.inputType = InputType.Left;
                    activeInput = false;
                }
                else if (angle >= 45) {
                    if (!IsCanDown)
                        return;

                    PlayerController.Instance.inputType = InputType.Down;
                    activeInput = false;
                }
                else if (angle <= -45) {
                    if (!IsCanUp)
                        return;

                    PlayerController.Instance.inputType = InputType.Up;
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.y - downPos.y > 10) {
                // Here dx lies in 0..10 and dy > 10. For example, dx = 5 and dy = 40 give about
                // 82.9°, and dx = 0 gives an infinite tangent and an angle of about 90°.
                if (Input.mousePosition.x - downPos.x >= 0) {
                    if (angle > 45 && angle <= 90) {
                        if (!IsCanUp)
                            return;

                        PlayerController.Instance.inputType = InputType.Up;
                        activeInput = false;
                    } else if (angle <= 45 && angle >= -45) {
                        PlayerController.Instance.inputType = InputType.Right;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - downPos.x < 0) {
                    // dx is negative here, so an upward drag gives an angle below -45. For
                    // example, dx = -5 and dy = 40 give about -82.9°.
                    if (angle < -45 && angle >= -89) {
                        if (!IsCanUp)
                            return;

                        PlayerController.Instance.inputType = InputType.Up;
                        activeInput = false;
                    } else if (angle >= -45) {
                        PlayerController.Instance.inputType = InputType.Left;
                        activeInput = false;
                    }
                }
            }
            else if (Input.mousePosition.y - downPos.y < -10) {
                // This mirrors the upward case: with dx = 3 and dy = -15, the tangent is -5 and
                // the angle is about -78.7°, so Down.
                if (Input.mousePosition.x - downPos.x >= 0) {
                    if (angle >= -90 && angle < -45) {
                        if (!IsCanDown)
                            return;

                        PlayerController.Instance.inputType = InputType.Down;
                        activeInput = false;
                    } else if (angle >= -45) {
                        PlayerController.Instance.inputType = InputType.Right;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - downPos.x < 0) {
                    if (angle > 45 && angle < 89) {
                        if (!IsCanDown)
                            return;

                        PlayerController.Instance.inputType = InputType.Down;
                        activeInput = false;
                    } else if (angle <= 45) {
                        PlayerController.Instance.inputType = InputType.Left;
                        activeInput = false;
                    }
                }
            }
        }

        // On release inputType is cleared, then set to Click if no direction was resolved during
        // the press. That happens for a tap, for a drag that stayed inside the 10-pixel
        // thresholds, or for one whose direction IsCanUp or IsCanDown refused.
        if (Input.GetMouseButtonUp(0)) {
            PlayerController.Instance.inputType = InputType.Null;
            if (activeInput) {
                PlayerController.Instance.inputType = InputType.Click;
            }            
            activeInput = false;
        }
    }

    /// <summary>
    /// 获取两点间角度
    /// </summary>
    /// <param name="from">起点</param>
    /// <param name="to">终点</param>
    /// <returns></returns>
    public static float GetAngle(Vector3 from, Vector3 to) {
        // Uses atan(dy/dx), so the result lies within -90..90 degrees and cannot tell left from
        // right; the caller checks the sign of dx separately. Example: (0,0) to (30,30) gives tan
        // 1 and 45°. A zero dx with nonzero dy gives an infinite tangent and about ±90°; a zero
        // offset gives NaN.
        float dy = to.y - from.y;
        float dx = to.x - from.x;
        float tan = dy / dx;
        return RadToDegree(Mathf.Atan(tan));
    }

    /// <summary>
    /// 弧度转角度
    /// </summary>
    /// <param name="radians">弧度值，根据正切值得到</param>
    /// <returns></returns>
    public static float RadToDegree(float radians) {
        // Example: π/4 radians gives 45.
        return radians * 180 / Mathf.PI;
    }
}
