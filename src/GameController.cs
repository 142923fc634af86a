using UnityEngine;

public class GameController : MonoBehaviour {
	
	public								static GameController	Instance;
	

	void Awake () {
        Instance = this;
	}

    void Start()
    {
		MonoSingletonBase<GameData>.Instance.Init();
		
		GameUIManager.Instance.Init();
		MissionCheckManager.Instance.Init();
		
		CreateSectionManage.Instance.Init();
		CreateSkySectionManage.Instance.Init();
		
		PlayerController.Instance.Init();
        CameraController.Instance.Init();
		DropItemManager.Instance.Init();

        SceneParticleController.Instance.Init();

        SpaceGameController.Instance.Init();
        BossManager.Instance.Init();

        if (!QualitySetting.IsHighQuality)
        {
            RenderSettings.fogStartDistance = 20.0f;
            RenderSettings.fogEndDistance = 80.0f;

        }
        else
        {
            RenderSettings.fogStartDistance = 30.0f;
            RenderSettings.fogEndDistance = 100.0f;
        }
        
        GlobalConst.IsReady = true;
	}

    public void StartFromLoading()
    {
        AudioManger.Instance.PlayMusicByName(LevelData.Instance.GetBgMusic(PlayerData.Instance.GetSelectedLevel()));

        if (PlayerData.Instance.IsWuJinGameMode())
        {
            CollectInfoEvent.StartLevel(0);
        }
        else if (PlayerData.Instance.GetGameMode() == PlayerData.GameMode.TiaoZhan.ToString())
        {
            CollectInfoEvent.StartLevel(PlayerData.Instance.GetTiaoZhanLevel());
        }
        else
        {
            CollectInfoEvent.StartLevel(PlayerData.Instance.GetSelectedLevel());
        }
        
        PlayerController.Instance.StartRun();
    }

#if UNITY_ANDROID
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            //do nothing
        }
        else
        {
            //resume
            if (GlobalConst.SceneName == SceneName.Login)
            {
                return;
            }

            if (GameUIManager.Instance.curBoxType != UIBoxType.GamePlayerUI)
            {
                return;
            }
            
            if (GameData.Instance.isStartRun && !GameData.Instance.IsPause && !GameData.Instance.isWin && !GameData.Instance.IsDead)
            {
                GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
            }
        }
    }
#endif

}
