/*
 * Holds the behaviour shared by all obstacles. SetData loads attack, damage, knockback and drop
 * tables for an item id, and GetItem decides what a collision with the player does. An enlarged or
 * stronger player, or must-kill mode, knocks the obstacle away through BeAttackedAnimation. That
 * path records stats, drops fruit and props, and flies the object off until it hides. Otherwise
 * clear-obstacle mode hides the obstacle, invincibility ignores it, a shield absorbs it, or the
 * player takes damage. MustKillEffect picks a flight path by model type and marks the obstacle
 * inactive before knocking it away.
 */
using UnityEngine;
using System.Collections;

public class ObstacleBase : ItemBase
{
    /// <summary>
    /// Damage dealt to the player; zero or less makes the obstacle harmless in GetItem.
    /// </summary>
    float hurtValue;
    /// <summary>
    /// The obstacle's strength; a player attack above it knocks the obstacle away.
    /// </summary>
    float attack;
    bool isHitBack;
    [HideInInspector]
    public string dropFruitArr;
    [HideInInspector]
    public string dropFruitRateArr;
    [HideInInspector]
    public string dropPropArr;
    [HideInInspector]
    public string dropPropRateArr;
    
    // for mustkill
    bool isActive = true;
    /// <summary>
    /// Flight parameters read by MovingItem: world-space direction and speed, spin axis and speed,
    /// and remaining seconds.
    /// </summary>
    Vector3 attackDirect = Vector3.zero;
    float attackSpeed = 80;
    Vector3 rotateDirect = Vector3.zero;
    float rotateSpeed = 0;
    float flytime = 2;

    public override void SetData(int id)
    {
        base.SetData(id);
        attack = ItemData.Instance.GetAttack(id);
        hurtValue = ItemData.Instance.GetHurtValue(id);
        isHitBack = ItemData.Instance.GetIsHitBack(id);
        dropFruitArr = ItemData.Instance.GetDropFruitArr(id);
        dropFruitRateArr = ItemData.Instance.GetDropFruitRateArr(id);
        dropPropArr = ItemData.Instance.GetDropPropArr(id);
        dropPropRateArr = ItemData.Instance.GetDropPropRateArr(id);
    }

    // 出现的时候显示
    public override void Init()
    {
        isActive = true;
        gameObject.SetActive(true);
    }

    public override void GetItem()
    {
        // Knock-away takes priority over every mode below. For example, attack 5 against player
        // attack 10 flies the obstacle off even under a shield.
        if (GameData.Instance.CurPlayerState == PlayerState.Enlarge || GameData.Instance.isMustKill || attack < GameData.Instance.playerAttack) {
            // An item knocked away by MustKillEffect (no longer active) keeps the flight it chose.
            if (isActive) {
                flytime = 2;
                attackSpeed = 80;
                attackDirect = Vector3.up * 0.3f + Vector3.forward;
                rotateSpeed = 0;
                rotateDirect = Vector3.zero;
            }
            AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
            BeAttackedAnimation();
            return;
        }
        if (GameData.Instance.isClearObstacle) {
            gameObject.SetActive(false);
            return;
        }
        if (GameData.Instance.isInvincible) {
            return;
        }
        // Harmless obstacles stop here, so the shield branch below does not hide them.
        if (hurtValue <= 0) return;
        if (GameData.Instance.isProtectShield) {
            gameObject.SetActive(false);
            ItemHelpManager.Instance.PlaySound(id);
            return;
        }
        // An obstacle already knocked away by MustKillEffect cannot hurt the player.
        if (!isActive) return;
        isHurtPlayer = true;
        GameData.Instance.ReducePlayerHP(hurtValue, isHitBack, false);
        ItemHelpManager.Instance.PlaySound(id);
        PlayerController.Instance.StartClearObstacle();
    }

    public override void TriggerItemAnimation()
    {

    }

    public override void PlayItemAnimation()
    {

    }

    // 物体位置归位
    public override void Reset()
    {
        // Undoes the flag and the rotation a knock-away spin may leave; position is not restored
        // here.
        isHurtPlayer = false;
        transform.eulerAngles = Vector3.zero;
    }

    public virtual void BeAttackedAnimation()
    {
        ItemHelpManager.Instance.CalculateItemCount(itemType);
        if (!string.IsNullOrEmpty(dropFruitArr) && !string.IsNullOrEmpty(dropFruitRateArr))
        {
            // Fruit drops at the player's position and props at the obstacle's.
            DropItemManager.Instance.DropFruit(PlayerController.Instance.transform.position, dropFruitArr, dropFruitRateArr);
        }
        if (!string.IsNullOrEmpty(dropPropArr) && !string.IsNullOrEmpty(dropPropRateArr))
        {
            DropItemManager.Instance.DropProp(transform.position, dropPropArr, dropPropRateArr);
        }
        // A coroutine cannot start on an inactive object, so an obstacle that is already hidden
        // skips the flight.
        if (gameObject.activeInHierarchy) {
            StartCoroutine(MovingItem());
        }
    }

    IEnumerator MovingItem()
    {
        // Flight time counts down only on unpaused frames. For example, 2 s at speed 80 along (0,
        // 0.3, 1) moves about 160 units forward and 48 up before the object hides.
        while (flytime > 0)
        {
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }
            flytime -= Time.deltaTime;
            transform.Translate(attackDirect * attackSpeed * Time.deltaTime, Space.World);
            transform.Rotate(rotateDirect * rotateSpeed * Time.deltaTime, Space.World);
            yield return null;
        }
        gameObject.SetActive(false);
    }

    public override void MustKillEffect(int modelType)
    {
        // Set before GetItem runs, so its knock-away branch keeps this flight and its damage
        // branch is skipped.
        isActive = false;
        switch (modelType)
        {
            case 1:
            case 4:
            case 7:
                flytime = 2;
                attackSpeed = 80;
                // Obstacles more than one unit off centre fly outward to their own side; for
                // example, x = 1.5 adds 0.2 to the right.
                if (transform.localPosition.x > 1f)
                {
                    attackDirect = Vector3.right * 0.2f + Vector3.up * 0.3f + Vector3.forward;
                }
                else if (transform.localPosition.x < -1f)
                {
                    attackDirect = Vector3.left * 0.2f + Vector3.up * 0.3f + Vector3.forward;
                }
                else
                {
                    attackDirect = Vector3.up * 0.3f + Vector3.forward;
                }
                rotateSpeed = 0;
                rotateDirect = Vector3.zero;
                break;
            case 2:
                flytime = 1;
                // Flight speed follows run speed: run speed 20 gives 30, with an 800
                // degrees-per-second spin.
                attackSpeed = GameData.Instance.runSpeed * 1.5f;
                attackDirect = Vector3.up * 0.3f + Vector3.forward;
                rotateSpeed = 800;
                // Range(1, 101) returns 1 to 100, so each spin direction has an even chance.
                if (Random.Range(1, 101) <= 50)
                {
                    rotateDirect = Vector3.up;
                }
                else {
                    rotateDirect = Vector3.down;
                }
                break;
            case 3:
            case 5:
            case 6:
                flytime = 2;
                attackSpeed = 80;
                attackDirect = Vector3.up * 0.3f + Vector3.forward;
                rotateSpeed = 0;
                rotateDirect = Vector3.zero;
                break;
        }
        // Little obstacles go through GetItem, whose knock-away branch adds the hit sound; with
        // isActive now false, it cannot damage the player.
        if (itemType == ItemType.LittleObstacle)
        {
            GetItem();
        }
        else {
            BeAttackedAnimation();
        }
    }

    /// <summary>
    /// The default straight-ahead knock-away with the hit sound, available to subclasses.
    /// </summary>
    protected void HitFly()
    {
        flytime = 2;
        attackSpeed = 80;
        attackDirect = Vector3.up * 0.3f + Vector3.forward;
        rotateSpeed = 0;
        rotateDirect = Vector3.zero;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
        BeAttackedAnimation();
    }
}
