/*
 * Drives the endless runner every frame. It reads input, moves along the heading while sliding
 * toward the lane target, applies gravity or a fly height, turns at road corners, and triggers,
 * collects or magnet-pulls items ahead. Update does nothing while the run has not started, is won,
 * paused or dead, so every effect timer freezes with it. Effects begin through public Start/Show
 * methods and end when CountDown calls the matching Stop method; several share GameData flags and
 * recompute isInvincible through SetInvincible. Init must run before StartRun, since movement and
 * effects use the animatorManager it fetches.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// 玩家控制器：跑动、换道、跳跃、滑铲、转弯、吃道具和各种道具效果。
/// Lanes come from PlayerTurnController, input from PlayerInputControllor, animation from the
/// model's AnimatorManager.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no duplicate check, so a later instance replaces the reference.
    /// </summary>
    public static PlayerController Instance;

    /// <summary>
    /// 角色模型的父物体
    /// </summary>
    public Transform modelRoot;

    /// <summary>
    /// Enabled in Init only while PlayerData reports the new-player guide state as true.
    /// </summary>
    public GameObject newPlayerGuideCheck;

    /// <summary>
    /// 普通必杀技的检测碰撞体，必杀时打开
    /// </summary>
    public GameObject mustKillCheck;

    /// <summary>
    /// The input for this frame. DealInput consumes it and resets it to Null, so each input acts
    /// once.
    /// </summary>
    [HideInInspector]
    public InputType inputType = InputType.Null;

    /// <summary>
    /// StopSpeedUp branches on this flag to take the boss-level path.
    /// </summary>
    [HideInInspector]
    public bool isBossModelSpeedUp = false;

    /// <summary>
    /// Vertical launch speed in units per second. With gravity 30, a jumpSpeed of 10 peaks near
    /// 10²/(2·30) ≈ 1.67 units after about a third of a second.
    /// </summary>
    public float jumpSpeed = 10f;
    public float springJumpSpeed = 18f;
    public float gravity = 30f;
    /// <summary>
    /// Seconds the Roll state lasts, which is also how long the roll particle shows.
    /// </summary>
    public float rollTime = 0.8f;
    /// <summary>
    /// The highest rate, in units per second, at which the height moves toward the fly height.
    /// </summary>
    public float flySpeed = 10f;
    /// <summary>
    /// Target height for hulu flight. Regular flight uses the sky section's height instead.
    /// </summary>
    public float huluFlyHeight = 3f;
    public float enlargeScale = 2f;
    /// <summary>
    /// Seconds the obstacle clear lasts after a revive, a fall from flight, the end of an enlarge
    /// or the end of a ride.
    /// </summary>
    public float clearObstacleTime = 1.5f;
    /// <summary>
    /// Radius of the sphere AbsorbItem checks around the runner on each frame while the magnet is
    /// on.
    /// </summary>
    public float magnetRadius = 10f;
    /// <summary>
    /// Items this far ahead start their triggered animation.
    /// </summary>
    public float triggerDistance = 40f;
    /// <summary>
    /// Raised items (the fireball and the rolling wood box) fall this fast once triggered.
    /// </summary>
    public float fallSpeed = 25f;

    private AnimatorManager animatorManager;
    /// <summary>
    /// Init resets this to forward. After each corner, FollowRoadPath sets it to the segment's axis
    /// direction.
    /// </summary>
    private Vector3 playerDir = Vector3.forward;
    private LaneType curLane = LaneType.Center;
    /// <summary>
    /// Positive means rising. It is zeroed on landing and whenever a flight or spring effect takes
    /// over the height.
    /// </summary>
    private float upSpeed;
    /// <summary>
    /// isFly and isHuluFly hold the runner at a set height in Move. isSpringBed skips Move entirely
    /// while SpringBedMove places the runner.
    /// </summary>
    private bool isFly;
    private bool isHuluFly;
    private bool isSpringBed;

    /// <summary>
    /// Each timer counts down in UpdateTimers. A value of zero or below means the effect is off.
    /// </summary>
    private float rollTimer;
    private float magnetTimer;
    private float shieldTimer;
    private float speedUpTimer;
    private float enlargeTimer;
    private float flyTimer;
    private float mustKillTimer;
    private float clearObstacleTimer;

    // 转弯路
    private RoadBase pathRoad;
    /// <summary>
    /// Set only from entering a left/right turn road until its first corner is passed. While it is
    /// set, left/right input picks the branch instead of a lane.
    /// </summary>
    private LeftRightTurnRoad choiceRoad;
    /// <summary>
    /// The path's point list is followed in order. pathIndex is the next point, so the corner being
    /// checked is the one at pathIndex - 1.
    /// </summary>
    private RoadPathManager curPath;
    private int pathIndex;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Spawns the selected character from ModelPool under modelRoot and sets up lanes, input and
    /// particles.
    /// </summary>
    public void Init()
    {
        GameData data = GameData.Instance;
        // The selected model is spawned by prefab name and reset under modelRoot, so the enlarge
        // scale on modelRoot also applies to it.
        Transform modelTran = PoolManager.Pools["ModelPool"].Spawn(ModelData.Instance.GetPrefabName(data.selectedModelId));
        modelTran.parent = modelRoot;
        modelTran.localPosition = Vector3.zero;
        modelTran.localEulerAngles = Vector3.zero;
        modelTran.localScale = Vector3.one;
        animatorManager = modelTran.GetComponent<AnimatorManager>();
        animatorManager.playerController = this;
        animatorManager.Init();

        // Heading, lane and position are reset here, so each Init starts the runner at the origin
        // facing forward, with lanes set for that heading.
        playerDir = Vector3.forward;
        curLane = LaneType.Center;
        transform.position = Vector3.zero;
        transform.forward = playerDir;
        PlayerTurnController.Instance.Init();
        PlayerTurnController.Instance.SetLaneData(0, playerDir);
        PlayerInputControllor.Instance.Init();
        GetComponentInChildren<PlayerParticleController>().Init();

        newPlayerGuideCheck.SetActive(SingletonBase<PlayerData>.Instance.GetUIGuideState(UIGuideType.NewPlayerGuide));
        mustKillCheck.SetActive(false);
    }

    /// <summary>
    /// 开始跑; GameData.Reborn calls it again after a revive, which puts the runner on the nearest
    /// safe point of the current road.
    /// </summary>
    public void StartRun()
    {
        animatorManager.Run();
        // If isStartRun is already true, this call is a revive. The runner is moved to a safe
        // point, vertical motion and state are cleared, and obstacles clear on contact for a short
        // time.
        if (GameData.Instance.isStartRun)
        {
            Transform rebornTran = CreateSectionManage.Instance.GetNearestSafeRebornPointTran(transform);
            // If no safe point is found, the runner revives where it stands.
            if (rebornTran != null)
            {
                transform.position = rebornTran.position;
            }
            upSpeed = 0;
            GameData.Instance.CurPlayerState = PlayerState.Null;
            StartClearObstacle();
            return;
        }
        // On the first start only, the run is flagged and the camera and bottom skill UI start.
        GameData.Instance.isStartRun = true;
        CameraController.Instance.StartGame();
        PlayerUI.Instance.ShowBottomSkill();
    }

    public Vector3 GetPlayerDir()
    {
        return playerDir;
    }

    void Update()
    {
        GameData data = GameData.Instance;
        // These states skip all work, input included, so no timer advances during a pause or after
        // death.
        if (!data.isStartRun || data.isWin || data.IsPause || data.IsDead)
        {
            return;
        }
        // Input is read first, so this frame's lane change, jump or roll already shapes the move
        // below.
        PlayerInputControllor.Instance.CheckInput();
        DealInput();

        float deltaTime = Time.deltaTime;
        UpdateTimers(deltaTime);
        // While the spring bed coroutine owns the position, Move is skipped so the two do not both
        // set it.
        if (!isSpringBed)
        {
            Move(deltaTime);
        }
        CheckTriggerItem();
        if (data.isMagnet)
        {
            AbsorbItem();
        }
    }

    /// <summary>
    /// 新手引导传入的操作，马上执行
    /// </summary>
    public void SetPlayerInput(InputType input)
    {
        // DealInput runs at once, so a guide input acts even on frames where Update returns early.
        inputType = input;
        DealInput();
    }

    private void DealInput()
    {
        switch (inputType)
        {
            case InputType.Left:
                ChangeLane(true);
                break;
            case InputType.Right:
                ChangeLane(false);
                break;
            case InputType.Up:
                Jump();
                break;
            case InputType.Down:
                Roll();
                break;
        }
        // This resets after every call, so each input is handled once, and values with no case are
        // dropped.
        inputType = InputType.Null;
    }

    /// <summary>
    /// Before the corner of a left/right turn road the input picks the side instead of a lane.
    /// </summary>
    private void ChangeLane(bool isLeft)
    {
        // During a spring bed flight the lane is fixed; it is set to the bed's lane when the
        // flight ends.
        if (isSpringBed)
        {
            return;
        }
        if (choiceRoad != null)
        {
            // The chosen branch replaces the path, and pathIndex 1 restarts following from that
            // branch's first segment.
            curPath = choiceRoad.ChooseRoad(isLeft);
            pathIndex = 1;
            return;
        }
        LaneType sideLane = isLeft ? LaneType.Left : LaneType.Right;
        // Already in the outer lane on that side, so there is nowhere to move.
        if (curLane == sideLane)
        {
            return;
        }
        // One lane per press. Centre goes to the side, and the opposite side goes back to centre,
        // so Right plus a left input gives Center.
        curLane = curLane == LaneType.Center ? sideLane : LaneType.Center;
        if (isLeft)
        {
            animatorManager.TurnLeft();
        }
        else
        {
            animatorManager.TurnRight();
        }
    }

    private bool IsOnGround()
    {
        // The ground is taken as y = 0 everywhere. The runner counts as grounded at or below it
        // while not rising.
        return transform.position.y <= 0 && upSpeed <= 0;
    }

    private void Jump()
    {
        PlayerState state = GameData.Instance.CurPlayerState;
        // A jump starts only from the Null or Roll state, on the ground and not flying. Jumping
        // out of a roll clears its countdown.
        if (isFly || isHuluFly || isSpringBed || !IsOnGround() || (state != PlayerState.Null && state != PlayerState.Roll))
        {
            return;
        }
        rollTimer = 0;
        upSpeed = jumpSpeed;
        GameData.Instance.CurPlayerState = PlayerState.Jump;
        animatorManager.Jump();
    }

    /// <summary>
    /// 滑铲；在空中时先快速落地
    /// </summary>
    private void Roll()
    {
        PlayerState state = GameData.Instance.CurPlayerState;
        // A roll is allowed from Null, Jump or Roll, so a repeated roll restarts the timer.
        if (isFly || isHuluFly || isSpringBed || (state != PlayerState.Null && state != PlayerState.Jump && state != PlayerState.Roll))
        {
            return;
        }
        if (!IsOnGround())
        {
            // In the air, the roll forces a drop at twice jumpSpeed downward, for example 20 units
            // per second with jumpSpeed 10, and gravity adds to that.
            upSpeed = -jumpSpeed * 2;
        }
        // UpdateTimers returns the state to Null when this runs out, but only if the runner is
        // still rolling.
        rollTimer = rollTime;
        GameData.Instance.CurPlayerState = PlayerState.Roll;
        animatorManager.Roll();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Roll, true, rollTime);
    }

    /// <summary>
    /// Runs along the heading, slides to the lane, rises or falls, follows turn roads and adds the
    /// distance run.
    /// </summary>
    private void Move(float deltaTime)
    {
        // Forward distance for this frame. For example, runSpeed 20 over 0.02 s gives 0.4 units.
        float distance = GameData.Instance.runSpeed * deltaTime;
        Vector3 pos = transform.position + playerDir * distance;

        // The lane target differs only across the heading; the runner slides there at turnSpeed.
        Vector3 lanePos = PlayerTurnController.Instance.GetTargetPos(pos, playerDir, curLane);
        float laneDistance = Vector3.Distance(pos, lanePos);
        float turnDistance = PlayerTurnController.Instance.turnSpeed * deltaTime;
        // Moves at most turnDistance toward the lane point each frame, and a smaller gap snaps.
        // With turnSpeed 10 and 0.02 s, a 2-unit gap closes by 0.2 per frame. A zero gap takes the
        // snap branch, so the division never sees zero.
        pos = laneDistance > turnDistance ? Vector3.Lerp(pos, lanePos, turnDistance / laneDistance) : lanePos;

        if (isFly || isHuluFly)
        {
            float flyHeight = isFly ? CreateSkySectionManage.Instance.skyHeight : huluFlyHeight;
            // Clamping flyHeight to [y - step, y + step] moves y toward the fly height by at most
            // flySpeed·deltaTime, and lands on it exactly once it is within one step.
            pos.y = Mathf.Clamp(flyHeight, pos.y - flySpeed * deltaTime, pos.y + flySpeed * deltaTime);
        }
        else if (pos.y > 0 || upSpeed > 0)
        {
            upSpeed -= gravity * deltaTime;
            pos.y += upSpeed * deltaTime;
            // Falling through y = 0 snaps the runner to the ground and calls Land once.
            if (pos.y <= 0)
            {
                pos.y = 0;
                upSpeed = 0;
                Land();
            }
        }
        transform.position = pos;
        // Only the forward step counts as distance; lane sliding and height do not.
        GameData.Instance.RunDistance += distance;

        FollowRoadPath();
    }

    private void Land()
    {
        PlayerState state = GameData.Instance.CurPlayerState;
        // Only airborne states end on landing. A roll started in mid-air keeps its state until its
        // timer runs out.
        if (state == PlayerState.Jump || state == PlayerState.PreSpringJump || state == PlayerState.PreFly)
        {
            GameData.Instance.CurPlayerState = PlayerState.Null;
        }
        // PreFly is set by both kinds of flight, so landing after either one starts the obstacle
        // clear.
        if (state == PlayerState.PreFly)
        {
            StartClearObstacle();
        }
    }

    /// <summary>
    /// A turn road's path points lie on the centre lane; past each corner the heading turns to the
    /// next segment and the lanes are set across the new heading.
    /// </summary>
    private void FollowRoadPath()
    {
        RoadBase road = CreateSectionManage.Instance.GetCurRoad();
        // A path starts only on a new road flagged isFirstRoad, so the same road is not read again
        // on every frame.
        if (road != null && road != pathRoad && road.isFirstRoad)
        {
            pathRoad = road;
            choiceRoad = road as LeftRightTurnRoad;
            if (choiceRoad != null)
            {
                // On entry the branch follows the current lane: Right picks the right branch, and
                // Left or Center pick the left.
                curPath = choiceRoad.ChooseRoad(curLane != LaneType.Right);
                pathIndex = 1;
            }
            else if (road is SingleTurnRoad)
            {
                curPath = ((SingleTurnRoad)road).roadPathManager;
                pathIndex = 1;
            }
        }

        // This loops so that every corner passed within one frame is handled.
        while (curPath != null)
        {
            // Past the last point, the path is finished.
            if (pathIndex >= curPath.pathPointList.Count)
            {
                curPath = null;
                break;
            }
            Vector3 corner = curPath.pathPointList[pathIndex - 1];
            // Each segment is snapped to its nearest world axis, so the heading stays one of four
            // directions.
            Vector3 segmentDir = GetAxisDir(curPath.pathPointList[pathIndex] - corner);
            if (segmentDir != playerDir)
            {
                // over is how far the runner has gone past the corner along the old heading. A
                // negative value means the corner is still ahead, so the check waits for a later
                // frame.
                float over = Vector3.Dot(transform.position - corner, playerDir);
                if (over < 0)
                {
                    break;
                }
                // Carries the overshoot onto the new heading. The runner moves back by over along
                // the old heading and forward by over along the new one. For example, 0.3 past a
                // corner while heading forward and turning right ends 0.3 along +x from the
                // corner.
                transform.position += (segmentDir - playerDir) * over;
                playerDir = segmentDir;
                transform.forward = playerDir;
                // The lanes are re-centred on the corner for the new heading.
                PlayerTurnController.Instance.SetLaneData(PlayerTurnController.Instance.GetCenterLane(corner, playerDir), playerDir);
                // After the first corner the branch is fixed, so left/right input changes lanes
                // again.
                choiceRoad = null;
            }
            pathIndex++;
        }
    }

    private Vector3 GetAxisDir(Vector3 dir)
    {
        // A tie between |x| and |z| goes to the z axis, and a zero vector gives Vector3.back.
        if (System.Math.Abs(dir.x) > System.Math.Abs(dir.z))
        {
            return dir.x > 0 ? Vector3.right : Vector3.left;
        }
        return dir.z > 0 ? Vector3.forward : Vector3.back;
    }

    /// <summary>
    /// Timers count only running, unpaused frames.
    /// </summary>
    private void UpdateTimers(float deltaTime)
    {
        // The roll ends the Roll state only if the runner is still rolling. A jump or enlarge that
        // replaced the roll keeps its own state.
        if (rollTimer > 0)
        {
            rollTimer -= deltaTime;
            if (rollTimer <= 0 && GameData.Instance.CurPlayerState == PlayerState.Roll)
            {
                GameData.Instance.CurPlayerState = PlayerState.Null;
            }
        }
        magnetTimer = CountDown(magnetTimer, deltaTime, StopMagnet);
        shieldTimer = CountDown(shieldTimer, deltaTime, StopProtectShield);
        speedUpTimer = CountDown(speedUpTimer, deltaTime, StopSpeedUp);
        enlargeTimer = CountDown(enlargeTimer, deltaTime, StopEnlarge);
        flyTimer = CountDown(flyTimer, deltaTime, StopFly);
        mustKillTimer = CountDown(mustKillTimer, deltaTime, StopMustKill);
        clearObstacleTimer = CountDown(clearObstacleTimer, deltaTime, StopClearObstacle);
    }

    /// <summary>
    /// endAction runs once, on the frame the timer reaches zero or below. After that the timer
    /// stays non-positive and is skipped until it is started again.
    /// </summary>
    private float CountDown(float timer, float deltaTime, System.Action endAction)
    {
        if (timer <= 0)
        {
            return timer;
        }
        timer -= deltaTime;
        if (timer <= 0)
        {
            endAction();
        }
        return timer;
    }

    /// <summary>
    /// The body collider touched an item's trigger (tagged "Item", the ItemBase on its parent).
    /// An item being pulled by the magnet is got by the pull itself.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // A dead runner collects nothing.
        if (!col.CompareTag("Item") || GameData.Instance.IsDead)
        {
            return;
        }
        // The ItemBase is looked up on the collider's parent, so an Item-tagged collider must sit
        // under one.
        ItemBase item = col.transform.parent.GetComponent<ItemBase>();
        if (item == null || item.isUseAbsorbing)
        {
            return;
        }
        item.GetItem();
    }

    /// <summary>
    /// A raised item lies above the look-ahead sphere; it is triggered once the runner would reach it
    /// in the time it takes to fall, so it comes down in front of the runner.
    /// </summary>
    private void CheckTriggerItem()
    {
        // reach is twice deltaLane. The first sphere, triggerDistance ahead, triggers items within
        // reach of that point.
        float reach = PlayerTurnController.Instance.deltaLane * 2;
        foreach (Collider col in Physics.OverlapSphere(transform.position + playerDir * triggerDistance, reach))
        {
            TriggerItem(col);
        }
        foreach (Collider col in Physics.OverlapSphere(transform.position, triggerDistance))
        {
            Vector3 offset = col.transform.position - transform.position;
            // An item counts as raised when it sits more than reach above the runner. It triggers
            // once forward distance / runSpeed ≤ height / fallSpeed. For example, height 5 at
            // fallSpeed 25 takes 0.2 s, so at runSpeed 20 it fires once the item is 4 or fewer
            // units ahead. Raised items behind the runner also pass.
            if (offset.y > reach && Vector3.Dot(offset, playerDir) * fallSpeed <= offset.y * GameData.Instance.runSpeed)
            {
                TriggerItem(col);
            }
        }
    }

    private void TriggerItem(Collider col)
    {
        if (!col.CompareTag("Item"))
        {
            return;
        }
        ItemBase item = col.transform.parent.GetComponent<ItemBase>();
        // isTriggered makes each item fire its animation and mission check once, however many
        // frames it stays in range.
        if (item != null && !item.isTriggered)
        {
            item.isTriggered = true;
            item.TriggerItemAnimation();
            MissionPromptCheckManager.Instance.Check(item);
        }
    }

    private void AbsorbItem()
    {
        Collider[] cols = Physics.OverlapSphere(transform.position, magnetRadius);
        for (int i = 0; i < cols.Length; i++)
        {
            if (!cols[i].CompareTag("Item"))
            {
                continue;
            }
            ItemBase item = cols[i].transform.parent.GetComponent<ItemBase>();
            // Items already being pulled are skipped, so each pull starts once, and the pull then
            // collects the item.
            if (item != null && !item.isUseAbsorbing)
            {
                item.UseAbsorbAnim(transform);
            }
        }
    }

    /// <summary>
    /// Riding, flying, the spring bed and must-kill each keep the runner invincible.
    /// </summary>
    private void SetInvincible()
    {
        GameData data = GameData.Instance;
        // Recomputed from every source, so ending one effect keeps invincibility while another
        // remains. The shield and hulu flight are not counted.
        data.isInvincible = data.isRide || data.isMustKill || isFly || isSpringBed;
    }

    #region 道具效果
    /// <summary>
    /// Calling this again while the magnet is active restarts the timer at the new time instead of
    /// adding to it.
    /// </summary>
    public void StartMagnet(float time)
    {
        PlayerUI.Instance.ShowMagnetProgress(time);
        GameData.Instance.isMagnet = true;
        magnetTimer = time;
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Magnet);
    }

    private void StopMagnet()
    {
        GameData.Instance.isMagnet = false;
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.Magnet);
    }

    public void ShowProtectShield(float time)
    {
        PlayerUI.Instance.ShowShieldProgress(time);
        GameData.Instance.isProtectShield = true;
        shieldTimer = time;
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Shield);
    }

    private void StopProtectShield()
    {
        GameData.Instance.isProtectShield = false;
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.Shield);
    }

    /// <summary>
    /// 加速：普通关骑狗无敌；BOSS关加速到撞上石头或锯子为止
    /// </summary>
    public void StartSpeedUp(float time)
    {
        GameData data = GameData.Instance;
        // Speed jumps to maxRunSpeed. Both stop paths restore origRunSpeed, not any speed the
        // runner had before.
        data.runSpeed = data.maxRunSpeed;
        speedUpTimer = time;
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.SpeedUp);
        // On a boss level there is no ride and no invincibility, and StopBossModelSpeedUp can end
        // the effect early from outside.
        if (SingletonBase<BossManager>.Instance.isBossModel)
        {
            isBossModelSpeedUp = true;
            CameraController.Instance.SetCameraType(CameraType.BossSpeedUp);
            animatorManager.PreSpeedUp();
            return;
        }
        data.isRide = true;
        SetInvincible();
        animatorManager.PreRide();
    }

    private void StopSpeedUp()
    {
        if (isBossModelSpeedUp)
        {
            StopBossModelSpeedUp();
            return;
        }
        GameData data = GameData.Instance;
        data.runSpeed = data.origRunSpeed;
        data.isRide = false;
        SetInvincible();
        animatorManager.LastRide();
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.SpeedUp);
        // A ride ends with the obstacle clear, like the other effects that give up invincibility.
        StartClearObstacle();
    }

    public void StopBossModelSpeedUp()
    {
        isBossModelSpeedUp = false;
        // The timer is zeroed so that an early stop from outside is not followed by another stop
        // from the countdown.
        speedUpTimer = 0;
        GameData.Instance.runSpeed = GameData.Instance.origRunSpeed;
        CameraController.Instance.SetCameraType(CameraType.Normal);
        animatorManager.LastSpeedUp();
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.SpeedUp);
    }

    public bool IsCanEnlarge()
    {
        GameData data = GameData.Instance;
        // Requiring the Null state blocks enlarging during a jump, roll, flight preparation or
        // spring jump. Riding, must-kill, flight and death also block it.
        return data.CurPlayerState == PlayerState.Null && !isFly && !isSpringBed && !data.isRide && !data.isMustKill && !data.IsDead;
    }

    public void StartEnlarge(float time)
    {
        rollTimer = 0;
        enlargeTimer = time;
        GameData.Instance.CurPlayerState = PlayerState.Enlarge;
        // Scales modelRoot, the model's parent; an enlargeScale of 2 doubles the size. StopEnlarge
        // sets it back to one.
        modelRoot.localScale = Vector3.one * enlargeScale;
        animatorManager.Change();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Change, true, 1f);
    }

    private void StopEnlarge()
    {
        modelRoot.localScale = Vector3.one;
        if (GameData.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            GameData.Instance.CurPlayerState = PlayerState.Null;
        }
        StartClearObstacle();
    }

    /// <summary>
    /// 飞行：升到天空路段的高度，天空路段在前方创建；结束后落回地面
    /// </summary>
    public void StartFly(float time)
    {
        // Sky sections are created only when a flight begins, not when an active flight is
        // extended.
        if (!isFly)
        {
            CreateSkySectionManage.Instance.CreateNextSection();
        }
        isFly = true;
        flyTimer = time;
        upSpeed = 0;
        rollTimer = 0;
        // Land clears PreFly once the flight ends and the runner falls back to y = 0, which also
        // starts the obstacle clear.
        GameData.Instance.CurPlayerState = PlayerState.PreFly;
        SetInvincible();
        animatorManager.PreFly();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Fly);
    }

    private void StopFly()
    {
        isFly = false;
        SetInvincible();
        animatorManager.LastFly();
        // All sky sections are recycled at once. With isFly off, Move brings the runner down by
        // gravity.
        CreateSkySectionManage.Instance.RecycleAllSection();
    }

    /// <summary>
    /// 葫芦飞行：BOSS关发射子弹时飞在低空
    /// </summary>
    public void HuluFly(bool isHuluFly)
    {
        // Hulu flight touches neither isInvincible nor any timer. The caller ends it by passing
        // false, then gravity lowers the runner and Land clears PreFly.
        this.isHuluFly = isHuluFly;
        if (isHuluFly)
        {
            upSpeed = 0;
            GameData.Instance.CurPlayerState = PlayerState.PreFly;
            animatorManager.PreFly();
        }
        else
        {
            animatorManager.LastFly();
        }
    }

    /// <summary>
    /// 弹簧：高跳
    /// </summary>
    public void StartSpringJump(Vector3 springPos)
    {
        if (isFly || isSpringBed)
        {
            return;
        }
        rollTimer = 0;
        upSpeed = springJumpSpeed;
        // Land clears PreSpringJump when the high jump comes back down to y = 0.
        GameData.Instance.CurPlayerState = PlayerState.PreSpringJump;
        animatorManager.SpringJump();
    }

    /// <summary>
    /// 弹簧床：沿弧线飞到目标点所在的车道
    /// </summary>
    public void GoToTarget(LaneType laneType, Vector3 targetPos, float curveValue, float useTime, bool isSpringForward, bool isSpringVeryShort)
    {
        if (isFly || isSpringBed)
        {
            return;
        }
        StartCoroutine(SpringBedMove(laneType, targetPos, curveValue, useTime, isSpringForward, isSpringVeryShort));
    }

    private IEnumerator SpringBedMove(LaneType laneType, Vector3 targetPos, float curveValue, float useTime, bool isSpringForward, bool isSpringVeryShort)
    {
        isSpringBed = true;
        rollTimer = 0;
        upSpeed = 0;
        GameData.Instance.CurPlayerState = PlayerState.PreSpringJump;
        SetInvincible();
        if (isSpringVeryShort)
        {
            animatorManager.Jump();
        }
        else
        {
            animatorManager.SpringBed(useTime);
        }

        Vector3 startPos = transform.position;
        // The end point is the target moved onto the given lane across the current heading.
        Vector3 endPos = PlayerTurnController.Instance.GetTargetPos(targetPos, playerDir, laneType);
        // The arc's peak is the distance times curveValue. For example, 20 units with 0.25 gives a
        // 5-unit peak at the midpoint.
        float height = Vector3.Distance(startPos, endPos) * curveValue;
        float runTime = 0;
        while (runTime < useTime)
        {
            // A pause holds the arc where it is, and no time is counted while paused.
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }
            // Clamped so the last frame has k = 1 and lands exactly on endPos.
            runTime = System.Math.Min(runTime + Time.deltaTime, useTime);
            float k = runTime / useTime;
            Vector3 pos = Vector3.Lerp(startPos, endPos, k);
            // 4k(1 - k) is 0 at both ends and 1 at k = 0.5, which makes a parabola peaking at
            // height.
            pos.y += height * 4 * k * (1 - k);
            transform.position = pos;
            yield return null;
        }
        // Only a forward bed counts as distance run.
        if (isSpringForward)
        {
            // Only the part of the flight along the heading is added.
            GameData.Instance.RunDistance += Vector3.Dot(endPos - startPos, playerDir);
        }

        // The runner ends on the bed's lane, because lane input was ignored during the flight.
        curLane = laneType;
        isSpringBed = false;
        SetInvincible();
        animatorManager.SetSpeed(1);
        GameData.Instance.CurPlayerState = PlayerState.Null;
    }

    /// <summary>
    /// 必杀技：不在BOSS关、太空关、飞行或变大时才能开始
    /// </summary>
    public bool IsCanStartMustKill()
    {
        GameData data = GameData.Instance;
        return !data.isMustKill && !data.IsDead && !data.isSpaceGame && !isFly
            && data.CurPlayerState != PlayerState.Enlarge && !SingletonBase<BossManager>.Instance.isBossModel;
    }

    /// <summary>
    /// Lasts superPowerTime, as the HUD's energy countdown does. 三娃 (type 3) and 七娃 (type 7) send
    /// their own sweep check ahead from the item pool; the others sweep with the mustKillCheck
    /// child.
    /// </summary>
    public void StartMustKill()
    {
        GameData data = GameData.Instance;
        data.isMustKill = true;
        // Lasts superPowerTime seconds; a further call while active is not stopped here, and the
        // timer restarts.
        mustKillTimer = data.superPowerTime;
        SetInvincible();
        animatorManager.PreSkill();
        switch (data.selectedModelType)
        {
            case 3:
                // The spawned check replaces the mustKillCheck child, which stays off for these
                // two types.
                SpawnMustKillCheck("SanWaMustKillCheck");
                break;
            case 7:
                SpawnMustKillCheck("QiWaMustKillCheck");
                break;
            default:
                mustKillCheck.SetActive(true);
                break;
        }
    }

    private void SpawnMustKillCheck(string checkName)
    {
        Transform checkTran = PoolManager.Pools["ItemPool"].Spawn(checkName);
        checkTran.position = transform.position;
        checkTran.forward = playerDir;
        // SendMessage requires a receiver by default, so a component of the spawned object must
        // have ShowSkill or Unity logs an error.
        checkTran.gameObject.SendMessage("ShowSkill");
    }

    public void StopMustKill()
    {
        // A repeated stop does nothing. Zeroing the timer keeps the countdown from calling this
        // again after an early stop.
        if (!GameData.Instance.isMustKill)
        {
            return;
        }
        GameData.Instance.isMustKill = false;
        mustKillTimer = 0;
        // Turned off for every model type, including those that spawned their own check.
        mustKillCheck.SetActive(false);
        SetInvincible();
        animatorManager.LastSkill();
    }

    /// <summary>
    /// 受击后短时间内碰到的障碍物直接消失
    /// </summary>
    public void StartClearObstacle()
    {
        GameData.Instance.isClearObstacle = true;
        // Starting again while active resets the timer to the full clearObstacleTime.
        clearObstacleTimer = clearObstacleTime;
    }

    private void StopClearObstacle()
    {
        GameData.Instance.isClearObstacle = false;
    }
    #endregion
}
