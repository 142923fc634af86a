/*
 * Drains a progress bar from full to empty over a given number of seconds, holding while the game
 * is paused, then hides the object. Subclasses can override CountDownEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIProgress : MonoBehaviour
{
    public ProgressBarNoMask progressBar;
    protected float maxValue;
    protected float countValue;
    //倒计时开始
    public void StartCountDown(float maxValueTemp)
    {
        // A coroutine can't be started on an inactive object, so nothing happens while the parent
        // is inactive.
        if (!transform.parent.gameObject.activeInHierarchy)
            return;
        gameObject.SetActive(true);
        StopCoroutine("CountDown");
        maxValue = maxValueTemp;
        countValue = maxValueTemp;
        StartCoroutine("CountDown");
    }

    IEnumerator CountDown()
    {
        while(countValue > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
                yield return 0;
            countValue -= Time.deltaTime;
            progressBar.SetProgress(countValue/maxValue);
            yield return 0;
        }
        CountDownEnd();
    }
    protected virtual void CountDownEnd()
    {
        StopCoroutine("CountDown");
        gameObject.SetActive(false);
    }
}
