/// <summary>
/// 主界面：选择模式。寻宝模式先选关卡；无尽模式和挑战模式（存档中的挑战关卡）直接开始。
/// </summary>
public class MainInterface : UIBoxBase
{
    private void XunBaoOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Only sets the mode here; the level is picked in LevelSelectBox, and StartGame later
        // reads that selection for the power cost.
        SingletonBase<PlayerData>.Instance.SetGameMode(PlayerData.GameMode.XunBao.ToString());
        UIManager.Instance.Show(UIBoxType.LevelSelectBox);
    }

    private void WuJinOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        SingletonBase<PlayerData>.Instance.SetGameMode(PlayerData.GameMode.WuJin.ToString());
        // Endless mode never spends power, so no retry is needed.
        StartGame(null);
    }

    private void TiaoZhanOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        SingletonBase<PlayerData>.Instance.SetGameMode(PlayerData.GameMode.TiaoZhan.ToString());
        // Passes itself as the retry, so after a power gift purchase the same mode is set and the
        // start is tried again.
        StartGame(TiaoZhanOnClick);
    }

    /// <summary>
    /// 按存档的模式开始游戏，同 ScoreBox 的重新开始：无尽模式不消耗体力，其它模式消耗所选关卡的体力，
    /// 体力不足时弹出体力礼包，购买后 retry 再开始一次。
    /// </summary>
    public static void StartGame(GiftBox.GiftBuyEventHandler retry)
    {
        if (!SingletonBase<PlayerData>.Instance.IsWuJinGameMode())
        {
            int xiaoHao = LevelData.Instance.GetExpendPower(SingletonBase<PlayerData>.Instance.GetSelectedLevel());
            // Example: a cost of 5 with 3 power shows the gift and spends nothing; with 8 power, 5
            // are spent and 3 remain.
            if (SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Strength) < xiaoHao)
            {
                GiftBox.Instance.Show(PayType.PowerGift, retry);
                return;
            }
            // Power is taken here, before the loading page starts the scene change.
            SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Strength, xiaoHao);
        }
        GlobalConst.SceneName = SceneStyle.GameScene;
        LoadingPage.Instance.LoadScene();
    }
}
