/*
 * Shows player HP as a count of active child objects under hpFront and energy as a progress bar.
 * OnEnable subscribes to GameData's HP and energy events and sets the icon for the selected model.
 * OnDisable unsubscribes only if GameData still exists. Full energy starts the must-kill skill and
 * a countdown that drains the bar. While isShowingSkill is true, energy events are ignored.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 玩家信息显示脚本：该脚本功能是显示玩家得分和血量
/// </summary>
public class PlayerInfo : MonoBehaviour
{
    public static PlayerInfo Instance = null;

    public Transform hpFront;
    public tk2dSprite playerIcon;
    
    public ProgressBarNoMask energyProgress;
	public ParticleSystem EnergyProgressPS;
	public ParticleSystem GetEnergyPS;

    private int modelId;
	/// <summary>
	/// useTime is the remaining skill time and skillTime is the total, so their ratio drives the
	/// draining bar.
	/// </summary>
	private float useTime;
	private float skillTime;
	private bool isShowingSkill;

    /// <summary>
    /// Subscribes on every enable, until the next disable, and resets the static Instance to this
    /// object.
    /// </summary>
    void OnEnable()
    {
        Instance = this;
        MonoSingletonBase<GameData>.Instance.PlayerHPEvent += PlayerHPCountChange;
		MonoSingletonBase<GameData>.Instance.PlayerEnergyEvent += PlayerEnergyChange;
        modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
		playerIcon.SetSprite(ModelData.Instance.GetPlayerIcon(modelId));
    }

    void OnDisable()
    {
        if (MonoSingletonBase<GameData>.HasInstance)
        {
            MonoSingletonBase<GameData>.Instance.PlayerHPEvent -= PlayerHPCountChange;
            MonoSingletonBase<GameData>.Instance.PlayerEnergyEvent -= PlayerEnergyChange;
        }
    }

    /// <summary>
    /// PlayerCurHp的回调方法--更新HP
    /// </summary>
    /// <param name="hpNum">玩家当前血量</param>
    private void PlayerHPCountChange(float hpNum)
    {
        // With hpNum 2.5 and four children, children 0–2 are shown (i < 2.5) and child 3 is
        // hidden.
        for (int i = 0; i < hpFront.childCount; i++)
        {
            if (i < hpNum)
            {
				hpFront.GetChild(i).gameObject.SetActive (true);
			}
			else
            {
				hpFront.GetChild(i).gameObject.SetActive (false);
			}
        }
    }

    /// <summary>
    /// PlayerEnergy的回调方法--更新Energy
    /// </summary>
	/// <param name="energyPercent">能量百分比</param>
    private void PlayerEnergyChange(float energyPercent)
    {
		if(isShowingSkill)
        {
			return;
		}
        energyProgress.SetProgress(energyPercent);
		
        // The bar is updated before this check, so it still shows progress when the skill cannot
        // start.
        if(!PlayerController.Instance.IsCanStartMustKill())
        {
            return;
        }
        if(energyPercent >= 1)
        {
			// Energy is zeroed before the skill starts so the next event does not trigger it
			// again.
			MonoSingletonBase<GameData>.Instance.CurEnergyNum = 0;
            PlayerController.Instance.StartMustKill();
			// This goes through the static Instance, the PlayerInfo that was most recently
			// enabled.
			Instance.StartCountDown();
        }
    }

	public void StartCountDown()
    {
		EnergyProgressPS.gameObject.SetActive(true);
		EnergyProgressPS.Play();
		isShowingSkill = true;
        skillTime = MonoSingletonBase<GameData>.Instance.superPowerTime;
		useTime = skillTime;
        StartCoroutine("CountDown");
	}

	private IEnumerator CountDown()
    {
        // With superPowerTime 5, the bar falls from 1 to 0 over five unpaused seconds; paused
        // frames subtract nothing.
        while(useTime > 0)
        {
            while(MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            useTime -= Time.deltaTime;
            energyProgress.SetProgress(useTime / skillTime);
            yield return null;
        }
		// Energy is zeroed again at the end, discarding anything gained during the skill.
		MonoSingletonBase<GameData>.Instance.CurEnergyNum = 0;
		isShowingSkill = false;
		EnergyProgressPS.Stop ();
		EnergyProgressPS.gameObject.SetActive (false);
	}
	
	public void ShowEnergyParticle()
    {
		// The particle object is activated once, and each call replays it.
		if(!GetEnergyPS.gameObject.activeSelf)
        {
			GetEnergyPS.gameObject.SetActive(true);
		}
		GetEnergyPS.Play();
	}
}
