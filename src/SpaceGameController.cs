/*
 * Switches the game into and out of space mode. Init must run first so the player model, section
 * IDs and space data are ready. EnterSpace sets the flags at once, then after 0.2s swaps music and
 * UI, activates the space root, builds the first section and starts the player. LeaveGame flies
 * the player out, then after at least 1s, once SpaceGameData is unpaused, restores the level
 * music, recycles sections and brings back the main UI.
 */
using UnityEngine;
using System.Collections;

public class SpaceGameController : MonoBehaviour {

	public static SpaceGameController Instance;

	public GameObject SpaceGameObj;
	
	void Awake () {
		Instance=this;
	}

	public void Init(){
		SpacePlayerController.Instance.Init();
		CreateSpaceSectionManager.Instance.Init();
		SpaceGameData.Instance.Init();
		SpacePlayerParticleController.Instance.Init();
	}


	

	public  void EnterSpace(){
        // Ignores repeat calls so the coroutine and first section are not started twice.
        if (GameData.Instance.isSpaceGame)
            return;

		GameData.Instance.isSpaceGame=true;
        GameData.Instance.IsPause = true;
		StartCoroutine("DelayEnterSpace");
	}

	IEnumerator DelayEnterSpace(){
        yield return new WaitForSeconds(0.2f);
        AudioManger.Instance.PlayMusic(AudioManger.MusicName.SpaceMusic);
        PlayerUI.Instance.HidePanel();
		SpaceGameObj.SetActive(true);
        CreateSpaceSectionManager.Instance.CreateFirstSection();
        SpacePlayerController.Instance.StartGame();
    }

	

	public void LeaveGame(){
        // Only runs while the player has control, which also blocks a second exit during the
        // fly-out.
        if(!SpacePlayerMoveController.Instance.IsCanControl)
            return;

		SpacePlayerController.Instance.LeaveGame();

		StartCoroutine("WaitForEndGame");
	}


	IEnumerator WaitForEndGame() {
        yield return new WaitForSeconds(1f);
        // Waits frame by frame until space data is unpaused before tearing down.
        while (SpaceGameData.Instance.IsPause) {
            yield return 0;
        }
        AudioManger.Instance.PlayMusicByName(LevelData.Instance.GetBgMusic(PlayerData.Instance.GetSelectedLevel()));
        GameData.Instance.isSpaceGame = false;
		CreateSpaceSectionManager.Instance.RecycleAllSection();
		// The player's scrolling loop moved this root downward, so it is returned to zero for the
		// next run.
		CreateSpaceSectionManager.Instance.transform.localPosition = Vector3.zero;
		CreateSpaceSectionManager.Instance.sectionIndex = 0;
		PlayerUI.Instance.ShowPanel();
		SpaceGameObj.SetActive(false);
        GameData.Instance.IsPause = false;
    }
	
}
