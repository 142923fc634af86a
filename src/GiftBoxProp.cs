/*
 * Level gift box. At init it reads the selected level and becomes a free gift or a paid gift, or
 * hides itself if the level offers neither. Collecting it plays the gift sound, opens LevelGiftBox
 * with the matching PayType and hides the box. The callback passed to the box starts the player's
 * must-kill mode.
 */
using UnityEngine;

/// <summary>
/// 礼包
/// </summary>
public class GiftBoxProp : PropBase {

    private bool isFreeGift = false;


    private int curLevel = 1;
    public override void Init()
    {
        base.Init();

        curLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();

        // The free check comes first, so a level that qualifies for both gets the free gift.
        if (LevelData.Instance.GetIsShowFreeLevelGift(curLevel))
        {
            isFreeGift = true;
        }
        else if (LevelData.Instance.GetIsShowLevelGift(curLevel))
        {
            isFreeGift = false;
        }
        else
        {
            HideObj();
        }

    }


    public override void GetItem()
    {
        // base.GetItem is not called, so the box grants no table coin, score or energy.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetGift);
        if (isFreeGift)
        {
            // 免费礼包
            LevelGiftBox.Instance.Show(PayType.FreeLevelGift, LevelGiftCallBack);
        }
        else
        {
            // The paid gift passes an extra true argument to Show, which the free path leaves out.
            LevelGiftBox.Instance.Show(PayType.LevelGift, LevelGiftCallBack, true);
        
        }


        HideObj();
    }


    /// <summary>
    /// Callback handed to LevelGiftBox.Show for both gift types.
    /// </summary>
    private void LevelGiftCallBack()
    {
        PlayerController.Instance.StartMustKill();
    }


    //播放动画
    public override void PlayItemAnimation()
    {
    }
}
