/*
 * Drives a character's Animator through named bools, triggers and floats set by public methods,
 * with turning gated on flags of a shared GameData singleton. Init must run before any other
 * method, since it fetches the Animator, gives every AnimatorStateCallBack behaviour a reference
 * back to this component and can subscribe to the game-state event that freezes animation on
 * pause. In test mode, Awake calls Init itself and Update maps keys to the same methods while
 * moving a CharacterController under its own gravity. Show stores a one-shot callback that
 * EnterShowStateCallBack fires once with the chosen show index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimatorManager : MonoBehaviour
{
    public delegate void EnterShowCallBackHandler(int showIndex);
    /// <summary>
    /// Show assigns rather than adds, so this holds only the latest callback, and it is cleared
    /// after firing.
    /// </summary>
    private event EnterShowCallBackHandler EnterShowCallBack;

    [HideInInspector]
    public PlayerController playerController;
    private Animator anim;
    private AnimatorStateInfo animState;

    private CharacterController character;

    private Vector3 moveDelta = Vector3.zero;

    public bool isJumping = false;

    public bool testMode = false;
    public bool canDoLittleAction = true;
    void Awake()
    {
        // Outside test mode, Init has to be called by other code before any animation method is
        // used.
        if (testMode)
            Init(true);
    }

    public void Init(bool isGameStateEffect = true)
    {
        // The CharacterController is fetched only in test mode, which is also the only mode in
        // which Update uses it.
        if (testMode)
            character = GetComponent<CharacterController>();

        // Pass false to keep this animator running through pauses; the handler is added on each
        // call, so calling Init twice subscribes twice. OnDestroy removes it.
        if (isGameStateEffect)
            MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += GameStateChange;

        anim = GetComponent<Animator>();

        // The behaviours attached to the controller's states get this manager, so their state
        // callbacks can reach methods here.
        AnimatorStateCallBack[] acb = anim.GetBehaviours<AnimatorStateCallBack>();
        for (int i = 0; i < acb.Length; i++)
        {
            acb[i].animatorManager = this;
        }
    }

    void OnDestroy()
    {
        // Unsubscribes only while the GameData singleton still exists.
        if (MonoSingletonBase<GameData>.HasInstance)
            MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= GameStateChange;
    }

    /// <summary>
    /// Toggled with bitwise NOT, so it alternates between 1 and -2 (~1 is -2, ~-2 is 1).
    /// </summary>
    int loopIndex = 1;
    /// <summary>
    /// The show index handed to the callback in EnterShowStateCallBack.
    /// </summary>
    int lastShowIndex = 0;

    void Update()
    {
        if (!testMode)
            return;

        animState = anim.GetCurrentAnimatorStateInfo(0);

        moveDelta = Vector3.zero;

        // The else-if chain handles at most one key per frame, in this order of priority.
        if (Input.GetKeyDown(KeyCode.W))
        {
            if (character.isGrounded)
            {
                // Adds 8 units of upward displacement for this frame only, because moveDelta is
                // zeroed at the start of every Update.
                moveDelta.y += 8f;
                Jump(-1);
            }
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Roll();
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            TurnLeft();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            TurnRight();
        }

        else if (Input.GetKeyDown(KeyCode.Space))
        {
            Run();
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            Idle();
        }
        else if (Input.GetKeyDown(KeyCode.Q))
        {
            Dead(1);
        }
        else if (Input.GetKeyDown(KeyCode.J))
        {

        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            PreSkill();
        }
        else if (Input.GetKeyDown(KeyCode.F))
        {

        }
        else if (Input.GetKeyDown(KeyCode.T))
        {

            SpringJump();
        }
        else if (Input.GetKeyDown(KeyCode.K))
        {
            Open();
        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            Show(2);
        }
        else if (Input.GetKeyDown(KeyCode.Y))
        {
            Win();
        }
        else if (Input.GetKeyDown(KeyCode.V))
        {
            LittleAction();
        }

        //自由落体问题。
        moveDelta.y -= 20 * Time.deltaTime;

        // Move takes a displacement, not a velocity. The fall term is constant per frame rather
        // than accumulating: at 60 fps it is about 0.333 units down.
        character.Move(moveDelta);
    }

    public void Idle()
    {
        anim.SetBool("IsStartRun", false);
    }

    public void Run()
    {
        anim.SetBool("IsStartRun", true);
        // Starting a run also clears the dead and fall-down flags, so Dead can take effect again
        // afterwards.
        anim.SetBool("IsDead", false);
        anim.SetBool("IsFallDown", false);
    }

    public void PreSpeedUp()
    {
        anim.SetTrigger("PreSpeedUpTrigger");
    }

    public void LastSpeedUp()
    {
        anim.SetTrigger("LastSpeedUpTrigger");
    }

    public void TurnLeft()
    {
        // On a cliff the turn becomes CliffLeft whatever the other flags say. Otherwise it only
        // turns when the player state is Null and neither isMustKill nor isRide is set.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
        {
            CliffLeft();
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Null)
            return;

        if (MonoSingletonBase<GameData>.Instance.isMustKill)
            return;

        if (MonoSingletonBase<GameData>.Instance.isRide)
            return;

        anim.SetTrigger("TurnLeftTrigger");
    }

    public void TurnRight()
    {
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
        {
            CliffRight();
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Null)
            return;

        if (MonoSingletonBase<GameData>.Instance.isMustKill)
            return;

        if (MonoSingletonBase<GameData>.Instance.isRide)
            return;

        anim.SetTrigger("TurnRightTrigger");
    }

    public void Dead(float deadBlend = 1)
    {
        // While fallen down, a death request is ignored and the fall-down pose is kept. DeadBlend
        // selects the death variant.
        if (anim.GetBool("IsFallDown"))
            return;
        anim.SetFloat("DeadBlend", deadBlend);
        anim.SetBool("IsDead", true);
    }

    public void Open()
    {
        anim.SetTrigger("OpenTrigger");
    }

    public void Show(int showIndex = 2, EnterShowCallBackHandler callback = null)
    {
        anim.SetTrigger("ShowTrigger");
        // Index 2 alternates between the two shows. loopIndex starts at 1, so the first call gives
        // -2 and blend 1, and the second gives 1 and blend 0.
        if (showIndex == 2)
        {
            loopIndex = ~loopIndex;
            if (loopIndex == 1)
            {
                anim.SetFloat("ShowBlend", 0);
                lastShowIndex = 0;
            }
            else
            {
                anim.SetFloat("ShowBlend", 1);
                lastShowIndex = 1;
            }
        }
        else
        {
            anim.SetFloat("ShowBlend", showIndex);
            lastShowIndex = showIndex;
        }
        // A null callback keeps any earlier one, and a new one replaces it.
        if (callback != null)
            this.EnterShowCallBack = callback;
    }

    public void EnterShowStateCallBack()
    {
        // Fires at most once per stored callback, so repeated calls do nothing until Show stores
        // another.
        if (this.EnterShowCallBack != null)
        {
            this.EnterShowCallBack(this.lastShowIndex);
            this.EnterShowCallBack = null;
        }
    }

    public void QuickRoll()
    {
        anim.SetFloat("RollBlend", 0);
        anim.SetTrigger("RollTrigger");
    }

    public void Roll()
    {
        // The integer overload of Range excludes its upper bound, so the blend is 0 or 1.
        anim.SetFloat("RollBlend", UnityEngine.Random.Range(0, 2));
        anim.SetTrigger("RollTrigger");
    }

    public void Jump(int jumpBlend = -1)
    {
        if (jumpBlend < 0)
            anim.SetFloat("JumpBlend", UnityEngine.Random.Range(0, 2));
        else
            anim.SetFloat("JumpBlend", jumpBlend);
        anim.SetTrigger("JumpTrigger");
        // Clears a pending stop so it does not fire after the jump starts.
        anim.ResetTrigger("StopTrigger");
    }

    public void SpringJump()
    {
        anim.SetTrigger("SpringJumpTrigger");
    }

    public void SpringBed(float useTime)
    {
        // Caps playback speed at 1 so the animation only slows down to fill a longer useTime:
        // useTime 2.666 gives speed 0.5, useTime 1 gives 1.333 capped to 1. A useTime of zero gives
        // infinity, which is also capped to 1.
        float speed = 1.333f / useTime;
        speed = (speed > 1) ? 1 : speed;
        // The speed applies to the whole animator until another SetSpeed call, such as
        // GameStateChange on unpause, changes it.
        SetSpeed(speed);
        anim.SetTrigger("SpringBedTrigger");
    }

    public void Change()
    {
        anim.SetTrigger("ChangeTrigger");
    }

    public void PreSkill()
    {
        // Clears a LastSkillTrigger left from an earlier use so it does not carry into this skill.
        anim.ResetTrigger("LastSkillTrigger");
        anim.SetTrigger("PreSkillTrigger");
    }

    public void Skill()
    {
        anim.SetTrigger("SkillTrigger");
        SkillEnd();
    }

    public void SkillEnd()
    {
        // Only model types 1 and 6 receive SkillEndTrigger. Every other type gets nothing.
        switch (MonoSingletonBase<GameData>.Instance.selectedModelType)
        {
            case 1:
            case 6:
                anim.SetTrigger("SkillEndTrigger");
                break;


        }
    }

    public void LastSkill()
    {
        anim.SetTrigger("LastSkillTrigger");
    }

    public void Attack()
    {
        anim.SetTrigger("AttackTrigger");
    }

    public void BeHit()
    {
        anim.SetTrigger("BeHitTrigger");
    }

    public void FallDown()
    {
        anim.SetBool("IsFallDown", true);
    }

    public void Stop()
    {
        anim.SetTrigger("StopTrigger");
    }

    public void AttackBoss()
    {
        anim.SetTrigger("AttackBossTrigger");
    }

    public void Climb()
    {
        anim.SetTrigger("ClimbTrigger");
    }

    public void ClimbRev()
    {
        anim.SetTrigger("ClimbRevTrigger");
    }

    public void ClimbRevToForward()
    {
        anim.SetTrigger("ClimbRevToForwardTrigger");
    }

    public void ClimbDownRev()
    {
        anim.SetTrigger("ClimbDownRevTrigger");
    }

    public void RollForward()
    {
        // Trigger names must match the Animator controller exactly, so this spelling and the one
        // in ResetAllClimbTrigger must stay the same.
        anim.SetTrigger("RollFowardTrigger");
    }

    public void Cliff()
    {
        anim.SetTrigger("CliffTrigger");
    }

    public void CliffLeft()
    {
        anim.SetTrigger("CliffLeftTrigger");
    }

    public void CliffRight()
    {

        anim.SetTrigger("CliffRightTrigger");
    }

    public void CliffToRun()
    {
        anim.SetTrigger("CliffToRunTrigger");
    }

    /// <summary>
    /// Clears every pending climb-related trigger so none fires in a later state.
    /// </summary>
    public void ResetAllClimbTrigger()
    {
        anim.ResetTrigger("ClimbDownRevTrigger");
        anim.ResetTrigger("RollFowardTrigger");
        anim.ResetTrigger("ClimbTrigger");
        anim.ResetTrigger("ClimbRevTrigger");
        anim.ResetTrigger("ClimbRevToForwardTrigger");
    }

    public void Win()
    {
        anim.SetTrigger("WinTrigger");
    }

    public void LittleAction()
    {
        anim.SetTrigger("LittleActionTrigger");
    }

    public void PreFly()
    {
        anim.SetTrigger("PreFlyTrigger");
    }

    public void LastFly()
    {
        // Skipped in the space game.
        if (MonoSingletonBase<GameData>.Instance.isSpaceGame)
            return;

        anim.SetTrigger("LastFlyTrigger");
    }

    public void LastFlyToGround()
    {
        anim.SetTrigger("LastFlyToGroundTrigger");
    }

    public void PreRide()
    {
        // Clears a LastRideTrigger left from an earlier ride so it does not carry into this one.
        anim.ResetTrigger("LastRideTrigger");
        anim.SetTrigger("PreRideTrigger");
    }

    public void LastRide()
    {
        anim.SetTrigger("LastRideTrigger");
    }

    public void SetSpeed(float speed)
    {
        // Zero freezes every layer, and 1 is normal playback.
        anim.speed = speed;
    }


    /// <summary>
    /// Applies the value after time seconds of unpaused frames, because paused frames spin without
    /// subtracting. For example, 0.5 at 0.02 s per frame takes about 25 unpaused frames. A time of
    /// zero or less sets the value on the first step.
    /// </summary>
    IEnumerator ResetFloatValue(string key, float value, float time)
    {
        while (time > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            time -= Time.deltaTime;
            yield return 0;
        }

        anim.SetFloat(key, value);
    }

    /// <summary>
    /// Same countdown as ResetFloatValue, but sets a bool.
    /// </summary>
    IEnumerator ResetBoolValue(string key, bool value, float time)
    {
        while (time > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            time -= Time.deltaTime;
            yield return 0;
        }

        anim.SetBool(key, value);
    }

    /// <summary>
    /// isGameEnd does not affect the result. Pausing sets speed 0, and any other call sets 1, which
    /// overrides a slower speed set by SpringBed.
    /// </summary>
    void GameStateChange(bool isGamePause, bool isGameEnd)
    {
        if (isGamePause)
        {
            SetSpeed(0);
        }
        else
        {
            SetSpeed(1);
        }
    }

}
