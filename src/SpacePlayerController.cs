/*
 * Shows the selected model flying and simulates forward motion by scrolling the section root
 * downward instead of moving the player. Init spawns the model from "ModelPool", puts its whole
 * hierarchy on layer 20 and caches its material and rim width. StartGame zeroes rim and speed,
 * tweens the player in, then ramps runSpeed to maxRunSpeed over 1s and enables control. LeaveGame
 * stops scrolling, disables control and flies the player to the center and out, restoring the rim
 * width.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SpacePlayerController : MonoBehaviour {

	public static SpacePlayerController Instance;

	PathologicalGames.SpawnPool modelPool;
    AnimatorManager animatorManager;
    Transform modelTran;
	string prefabName;

	Material modelMaterial;
	float origRimWidth;

	public ParticleSystem playerPS;

	void Awake () {
        Instance=this;
	}

	public void Init(){
		modelPool=PathologicalGames.PoolManager.Pools["ModelPool"];
		prefabName=ModelData.Instance.GetPrefabName(GameData.Instance.selectedModelId);
		modelTran=modelPool.Spawn(prefabName);
		ChangeLayer(modelTran,20);
		modelTran.parent=transform;
		modelTran.localPosition=Vector3.zero;
		modelTran.localScale=Vector3.one;

		modelTran.localEulerAngles=new Vector3(-90f,0f,0f);

		SkinnedMeshRenderer[] meshList = modelTran.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < meshList.Length; i++) {
			// If several renderer names contain the prefab name, the last one found supplies the
			// material.
			if (meshList[i].name.Contains(prefabName)) {
				modelMaterial = meshList[i].sharedMaterial;
			}
		}
		origRimWidth=modelMaterial.GetFloat("_RimWidth");

       animatorManager= modelTran.GetComponent<AnimatorManager>();
        animatorManager.Init(true);
        animatorManager.PreFly();
    }

    /// <summary>
    /// Recurses so every descendant, not just direct children, gets the layer.
    /// </summary>
    void ChangeLayer(Transform parentTran,int layer) {
        parentTran.gameObject.layer=layer;
        for (int i = 0; i < parentTran.childCount; i++) {
            ChangeLayer(parentTran.GetChild(i),layer);
        }
    }


    public void StartGame(){
		playerPS.Play();
		modelMaterial.SetFloat("_RimWidth",0);
		SpaceGameData.Instance.runSpeed=0;
		animatorManager.SetSpeed(1);
		ShowIn();
		StartCoroutine("UpdateAction");
	}

    private void ShowIn() {
		// Starts below view at local y=-12, overshoots to -2, then settles back at -5 before
		// control is given.
		transform.localPosition=new Vector3(0,-12,0);
		transform.DOLocalMove(new Vector3(0,-2,0),0.5f).SetEase(Ease.Linear).OnComplete(ShowInBack);
	}
    private void ShowInBack() {
        transform.DOLocalMove(new Vector3(0,-5,0),0.5f).SetEase(Ease.Linear).OnComplete(FinishShowIn);
    }

    private void FinishShowIn() {
        // Linear ramp of the shared runSpeed through getter and setter delegates, from its current
        // value (0 after StartGame) to maxRunSpeed.
        DOTween.To(()=>SpaceGameData.Instance.runSpeed, (x)=>SpaceGameData.Instance.runSpeed=x,SpaceGameData.Instance.maxRunSpeed, 1f).SetEase(Ease.Linear);
		SpacePlayerMoveController.Instance.IsCanControl=true;
	}

	public void MoveToCenter() {
		SpacePlayerMoveController.Instance.IsCanControl=false;
		// Uses world position, whereas ShowIn tweens local position.
		transform.DOMove(Vector3.zero,0.5f).SetEase(Ease.Linear).OnComplete(ShowOut);
		
	}

	private void ShowOut() {
        transform.DOMove(new Vector3(0, 12, 0), 0.5f).SetEase(Ease.Linear).OnComplete(ShowOutBack);
    }

	private void ShowOutBack() {
		playerPS.Stop();
		modelMaterial.SetFloat("_RimWidth",origRimWidth);
	}


	public void LeaveGame() {
		StopCoroutine("UpdateAction");
		MoveToCenter();
	}

	
	IEnumerator UpdateAction() {

        while (true) {
            // While paused the loop yields each frame and nothing scrolls.
            while (SpaceGameData.Instance.IsPause) {
                yield return null;
            }
            // Moves runSpeed units per second; e.g. runSpeed 10 at 60 fps shifts the root about
            // 0.167 per frame.
            CreateSpaceSectionManager.Instance.transform.localPosition-=SpaceGameData.Instance.runSpeed*Vector3.up*Time.deltaTime;
            

            yield return null;
        }
	}

	
}
