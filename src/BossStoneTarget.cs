/*
 * A clickable label on a boss stone that shows its number; clicks pass that number to
 * BossUI.TargetOnClick.
 */
using UnityEngine;

public class BossStoneTarget : MonoBehaviour {

    public EasyFontTextMesh text;
    public int index;
    public Transform bossStoneTran;
	
	public void OnClick()
    {
        Debug.Log("OnClick " + index);
        BossUI.Instance.TargetOnClick(index);
    }

    public void SetData(int index, Transform bossStone)
    {
        text.text = index.ToString();
        this.index = index;
        bossStoneTran = bossStone;
    }
}
