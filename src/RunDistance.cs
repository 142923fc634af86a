/*
 * In WuJin mode, listens to GameData's run-distance event, and each time a target distance is
 * reached it slides a text showing that distance in and out and raises run speed. Targets are 500,
 * 1000 and 2000, then rise by 2000 each time.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class RunDistance : MonoBehaviour
{
    private Transform DistanceTextTran;

    /// <summary>
    /// The first three targets; GetTargetDistance computes the later ones.
    /// </summary>
    private int[] DistanceArray = { 500, 1000, 2000 };
    private int TargetIndex;

    void OnEnable()
    {
        // Any other mode returns before subscribing, so the component stays idle.
        if (PlayerData.Instance.GetGameMode().CompareTo(PlayerData.GameMode.WuJin.ToString()) != 0)
        {
            return;
        }
        GameData.Instance.RunDistanceEvent += RunDistanceChange;
        DistanceTextTran = this.transform;
        TargetIndex = 0;
    }

    void OnDisable()
    {
        // Skipped when GameData has no instance; removing a handler that was never added leaves
        // the event unchanged.
        if (GameData.HasInstance)
        {
            GameData.Instance.RunDistanceEvent -= RunDistanceChange;
        }
    }

    /// <summary>
    /// 获得当前目标距离值
    /// </summary>
    /// <returns></returns>
    private int GetTargetDistance()
    {
        // Indexes 0 to 2 read the array; from index 3 the target is 2000 times (index - 1), so 3
        // gives 4000 and 4 gives 6000.
        if (TargetIndex < 3)
        {
            return DistanceArray[TargetIndex];
        }
        else
        {
            return 2000 * (TargetIndex - 1);
        }
    }

    private void RunDistanceChange(float runDistance)
    {
        // At most one target advances per event, even if one jump passes two targets.
        if (runDistance >= GetTargetDistance())
        {
            // The coroutine runs up to its first yield inside this call, so it writes the text
            // before TargetIndex++ and shows the distance just reached, for example 500.
            StartCoroutine("ShowRunDistance");
            TargetIndex++;
            AddRunSpeed();
        }
    }

    private IEnumerator ShowRunDistance()
    {
        DistanceTextTran.GetComponent<EasyFontTextMesh>().text = GetTargetDistance() + "米";
        // Drops to y 200 over 1.5 s; the exit to y 500 starts 2.5 s after the entry starts.
        DistanceTextTran.DOLocalMove(new Vector3(0f, 200f, 0f), 1.5f).SetEase(Ease.OutBounce);
        yield return new WaitForSeconds(2.5f);
        DistanceTextTran.DOLocalMove(new Vector3(0f, 500f, 0f), 1.5f).SetEase(Ease.OutBounce);
    }

    /// <summary>
    /// 增加速度
    /// </summary>
    private void AddRunSpeed()
    {
        // Adds 2 to both speeds only while below the maximum, so the speed can end up to 2 above
        // it, for example 19 with a maximum of 20 becomes 21.
        if (GameData.Instance.IsWuJinMode && GameData.Instance.runSpeed < GameData.Instance.maxRunSpeed)
        {
            GameData.Instance.runSpeed += 2;
            GameData.Instance.origRunSpeed += 2;
        }
    }
}
