using UnityEngine;
using DG.Tweening;

/// <summary>
/// 用于显示金币数量的TextMesh.
/// </summary>
public class CoinCount : MonoBehaviour
{
	/// <summary>
	/// 倍数的TextMesh.
	/// </summary>
	public tk2dTextMesh coinMultiText;
	/// <summary>
	/// 金币的数量.
	/// </summary>
	public tk2dTextMesh coinCountText;
	/// <summary>
	/// 临时的数量.
	/// </summary>
	[HideInInspector]
	public float TempCoin;

	/// <summary>
	/// 添加收集金币的和获取金币倍数的相关事件.
	/// </summary>
	private void OnEnable ()
	{
		GameData.Instance.CollectCoinEvent += CoinCountChange;
		GameData.Instance.CoinMultipleEvent += CoinMultiChange;
	}

	/// <summary>
	/// 移除这些事件.
	/// </summary>
	private void OnDisable ()
	{
		if (GameData.HasInstance)
		{
			GameData.Instance.CollectCoinEvent -= CoinCountChange;
			GameData.Instance.CoinMultipleEvent -= CoinMultiChange;
		}
	}

    /// <summary>
    /// 收集金币时，对金币数量进行刷新.
    /// </summary>
    /// <param name="coinNum">金币数量.</param>
    private void CoinCountChange(float coinNum)
	{
		// Any running count tween is killed so a new coin total restarts the 1-second tween from
		// the currently shown value.
		DOTween.Kill("CoinTweener");

        //数字过渡动画
        DOTween.To(() => TempCoin, x => TempCoin = x, coinNum, 1).SetId("CoinTweener").OnUpdate(CoinUpdate);
	}

	/// <summary>
	/// 更新TextMesh.
	/// </summary>
	private void CoinUpdate()
	{
		coinCountText.text = Mathf.RoundToInt(TempCoin).ToString();
	}

	/// <summary>
	/// 获取金币倍数时(即获得倍数显示文本时)，对TextMesh进行处理.
	/// </summary>		
	/// <param name="coinMulti">Coin multi.</param>
	private void CoinMultiChange(float coinMulti)
	{
		// Compares the integer part, so any multiplier from 1 up to but not including 2 hides the
		// label.
		if((int)coinMulti == 1)
		{
			coinMultiText.gameObject.SetActive(false);
		}
		else
		{
			coinMultiText.gameObject.SetActive(true);
			coinMultiText.text = "X" + coinMulti;
		}
	}
}
