/*
 * Runs the stone quick-time event and the axe lane markers for the boss fight. StartStoneTarget
 * shows one numbered target per stone, shuffled from 1 to 3. Update keeps each target over its
 * stone by projecting the stone's world position through the player camera into the UI camera.
 * Clicks from BossStoneTarget must arrive in the order 1, 2, 3: the third correct click sends
 * every stone at the boss, while a wrong click or the 2-second timeout hides the targets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using SingleTonLibrary;
public class BossUI : MonoBehaviour {

    public List<BossStoneTarget> stoneTargetList;
    private List<BossStone> bossStoneList;
    public bool bossStoneTargetComplete;
    private bool isUpdateBossStoneTarget;

    public int bossStoneTargetIndex = 1;

    public static BossUI Instance = null;
    void Awake()
    {
        // Static handle read by BossStoneTarget and GreenSnakeBoss; the last Awake to run sets it.
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
        mainCamera = GameObject.Find("PlayerCamera").GetComponent<Camera>();
        for (int i = 0; i < stoneTargetList.Count; i++)
        {
            stoneTargetList[i].gameObject.SetActive(false);
        }
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
    }

    public void StartStoneTarget(List<BossStone> bossStone)
    {
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        bossStoneList = bossStone;
        bossStoneTargetIndex = 1;
        bossStoneTargetComplete = false;
        int[] arr = new int[] { 1, 2, 3 };
        // Integer Range excludes its maximum, so index is 1 or 2: 1 gives {2, 1, 3} and 2 gives
        // {3, 2, 1}, so 1 never stays first.
        int index = UnityEngine.Random.Range(1, 3);
        int tmp = arr[index];
        arr[index] = arr[0];
        arr[0] = tmp;
        for (int i = 0;i< stoneTargetList.Count; i++)
        {
            stoneTargetList[i].gameObject.SetActive(true);
            // Uses the same i for arr and bossStone, so stoneTargetList must hold no more than
            // three entries and no more than bossStone holds.
            stoneTargetList[i].SetData(arr[i], bossStone[i].transform);
        }
        
        isUpdateBossStoneTarget = true;
        StartCoroutine("IEDelayStop");
    }

    public void StopStoneTarget()
    {
        // Cancels the timeout so that a finished run is not stopped again later.
        StopCoroutine("IEDelayStop");
        isUpdateBossStoneTarget = false;
        bossStoneTargetComplete = true;
        for (int i = 0; i < stoneTargetList.Count; i++)
        {
            stoneTargetList[i].gameObject.SetActive(false);
        }     
    }
    IEnumerator IEDelayStop()
    {
        yield return new WaitForSeconds(2);
        if (bossStoneTargetComplete == false)
        {
            StopStoneTarget();
        }
    }
    public void TargetOnClick(int index)
    {        
        Debug.Log(index + " " + bossStoneTargetIndex);
        if (index == bossStoneTargetIndex)
        {
            bossStoneTargetIndex++;
            if (bossStoneTargetIndex == 4)
            {
                AttackBoss();
                StopStoneTarget();
            }
        }
        else
        {            
            StopStoneTarget();
        }
    }

    void AttackBoss()
    {
        for (int i = 0; i < bossStoneList.Count; i++)
        {
            bossStoneList[i].AttackBoss();
        }        
    }

    Camera uiCamera;
    Camera mainCamera;
    void UpdateBossStoneTarget()
    {
        if (!isUpdateBossStoneTarget)
            return;
        for (int i = 0;i< stoneTargetList.Count; i++)
        {
            Vector3 uiPos = GetUIPos(stoneTargetList[i].bossStoneTran.position);
            stoneTargetList[i].transform.position = uiPos;
        }
    }

    public List<GameObject> axeTargetList;

    public void ShowAxeTarget(List<int> laneList)
    {
        for (int i = 0; i < laneList.Count; i++)
        {
            int lane = laneList[i];
            // Lanes run from -1 to 1, so lane + 1 picks entries 0 to 2.
            axeTargetList[lane + 1].SetActive(true);
        }
    }
    public void HideAxeTarget()
    {
        for (int i = 0; i < this.axeTargetList.Count; i++)
        {
            axeTargetList[i].SetActive(false);
        }
    }

    Vector3 GetUIPos(Vector3 worldPos)
    {
        Vector3 screenPos = mainCamera.WorldToScreenPoint(worldPos);
        // A depth of zero places the converted point at the UI camera's own depth.
        screenPos.z = 0;
        return uiCamera.ScreenToWorldPoint(screenPos);
    }

    // Update is called once per frame
    void Update () {
        UpdateBossStoneTarget();
    }
}
