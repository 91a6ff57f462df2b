/*
 * Drives the main menu screen: each public method shows one panel group and hides the others, and
 * the main-menu logo and player sprites are loaded from Resources only while the main info panel
 * is in view. Opening the level select, skill, dice or nickname panels calls UnloadMainUI, and the
 * two return paths call LoadMainUI again. StartGame passes the chosen level to BeltControl and
 * switches to the game UI. The return paths also tell BeltControl, TeaControl, SceneTurntable and
 * LevelSetting to release their sprites. ShowAd plays a Unity Ads video and, only when it
 * finishes, credits SceneTurntable through WatchADOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainControl : MonoBehaviour 
{
	public SceneTurntable SceneTurntableComponent;
	public PlayerData PlayerDataComponent;
	public LevelSetting LevelSettingComponent;
	public BeltControl BeltControlComponent;
	
	public GameObject MainUIObj;
	public GameObject GameUIObj;
	public GameObject MainInfoObj;
	public GameObject LevelSelectObj;
	public GameObject ItemMallObj;
	public GameObject SkillDescriptObj;
	public GameObject UpInfoObj;
	public GameObject BetRollObj;
	public GameObject UpInfo_ScoreObj;
	public Text UpInfo_ScoreText;
	public GameObject UpInfo_BackObj;
	public GameObject NickNameUIObj;

	public GameObject MainMovieObj;
	public RectTransform Main_info_Left;
	public RectTransform Main_info_Right;

	public NickNameManager NickNameManagerComponent;

	public Image LogoImage;
	public Image MainPlayerImage;

	/// <summary>
	/// Created with the component, but Start must call Init before ShowAd can use it.
	/// </summary>
	AdManager _AdManager = new AdManager();
	// Use this for initialization
	void Start () 
	{
        Application.targetFrameRate = 60;

		_AdManager.Init();

		// The high score is formatted with grouping separators, so 1234567 shows as "1,234,567"
		// under an English-style culture.
		UpInfo_ScoreText.text = PlayerDataComponent.MainData.HighScore.ToString("#,##0");

		NickNameManagerComponent.UpdateAllGameNickUIIcon();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void StartGame(int SelectLevelID)
	{
		// The ID is used directly as an index into the level table, so it must be a valid position
		// in LevelDesign.
		Level _Level = LevelSettingComponent.LevelDesign[SelectLevelID];
		
		//傳遞關卡資料給食物製作組件
		BeltControlComponent.StartGame(_Level);
		//關閉主要UI面板區塊
		MainUIObj.SetActive(false);
		//開啟遊戲UI輸入面板
		GameUIObj.SetActive(true);
		
	}

	public void OpenItemMallUI()
	{
		//開啟道具面板UI
		ItemMallObj.SetActive(true);
		//開啟上方BACK功能列表
		UpInfo_BackObj.SetActive(true);
		//關閉上方積分UI界面
		UpInfo_ScoreObj.SetActive(false);
		//關閉主UI界面
		MainInfoObj.SetActive(false);
		//關閉主界面技能介紹
		SkillDescriptObj.SetActive(false);
		//關閉投骰子面板
		BetRollObj.SetActive(false);
		//關閉關卡選擇功能列表
		LevelSelectObj.SetActive(false);
		//關閉暱稱資訊介面
		NickNameUIObj.SetActive(false);
	}

	public void DelayToUnload()
	{
		StartCoroutine(DelayUnload());
	}

	/// <summary>
	/// The main sprites are reloaded first, and the unused-asset sweep runs two seconds later so
	/// anything no longer referenced by then can be freed.
	/// </summary>
	IEnumerator DelayUnload()
	{
		LoadMainUI();
		yield return new WaitForSeconds(2f);


		Resources.UnloadUnusedAssets();
		
	}

	public void SeeMainMovie()
	{
		// Loads the prefab from the Resources folder by name and parents it to the object named
		// Canvas.
		GameObject startMovie = (GameObject)GameObject.Instantiate(Resources.Load("StartMovie", typeof(GameObject)));
		startMovie.transform.parent = GameObject.Find ("Canvas").transform;
		// Setting parent this way keeps the world position, so the local position and scale are
		// reset to centre the movie at normal size in the canvas.
		startMovie.transform.localPosition = Vector3.zero;
		startMovie.transform.localScale = new Vector3(1f,1f,1f);
	}


	public void LoadMainUI()
	{

		LogoImage.sprite = Resources.Load<Sprite>("MainUI/LOGO3");
		MainPlayerImage.sprite = Resources.Load<Sprite>("MainUI/Player");

	}
	public void UnloadMainUI()
	{
        // Both sprite references must be dropped before the sweep; otherwise the images still
        // count as in use and are not released.
        LogoImage.sprite = null;
        MainPlayerImage.sprite = null;
        Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Returns from a menu sub-panel. It reloads the main sprites, asks the game-side components to
	/// drop their sprites, and shows the main info panel with the score bar.
	/// </summary>
	public void BackToMainUI()
	{
		SoundManager.instance.SetBg2Stop();
		LoadMainUI();
		BeltControlComponent.UnloadAllFoodSprite();
		BeltControlComponent.TeaControlComponent.UnloadLeftwater();
		//開啟主UI界面
		MainInfoObj.SetActive(true);

		//關閉道具面板UI
		ItemMallObj.SetActive(false);
		//關閉上方BACK功能列表
		UpInfo_BackObj.SetActive(false);
		//開啟上方積分UI界面
		UpInfo_ScoreObj.SetActive(true);
		//關閉主界面技能介紹
		SkillDescriptObj.SetActive(false);
		//關閉投骰子面板
		BetRollObj.SetActive(false);
		//關閉關卡選擇功能列表
		LevelSelectObj.SetActive(false);
		//關閉暱稱資訊介面
		NickNameUIObj.SetActive(false);

		//更新下方金錢資訊
		PlayerDataComponent.UpdateMoneyInfo();


		SceneTurntableComponent.UnloadResourcesUI();
		LevelSettingComponent.UnloadAllImage();
	}

	/// <summary>
	/// Same cleanup as BackToMainUI, but it also hides the game UI and reactivates the whole main
	/// UI root. It leaves the nickname panel as it is.
	/// </summary>
	public void GameOverAndBackToMain()
	{
		SoundManager.instance.SetBg2Stop();
		LoadMainUI();
		SceneTurntableComponent.UnloadResourcesUI();
		LevelSettingComponent.UnloadAllImage();
		BeltControlComponent.UnloadAllFoodSprite();
		BeltControlComponent.TeaControlComponent.UnloadLeftwater();
		//關閉道具面板UI
		ItemMallObj.SetActive(false);
		//關閉上方BACK功能列表
		UpInfo_BackObj.SetActive(false);
		//關閉主界面技能介紹
		SkillDescriptObj.SetActive(false);
		//關閉投骰子面板
		BetRollObj.SetActive(false);
		//關閉關卡選擇功能列表
		LevelSelectObj.SetActive(false);
		//關閉遊戲UI介面
		GameUIObj.SetActive(false);

		UpInfo_ScoreObj.SetActive(true);
		//開啟主介面UI介面
		MainInfoObj.SetActive(true);
		MainUIObj.SetActive(true);

		//更新下方金錢資訊
		PlayerDataComponent.UpdateMoneyInfo();
	}

	public void OpenLevelSelectUI()
	{
		ItemMallObj.SetActive(false);
		//關閉上方BACK功能列表
		UpInfo_BackObj.SetActive(false);
		//開啟上方積分UI界面
		UpInfo_ScoreObj.SetActive(true);
		//關閉主界面
		MainInfoObj.SetActive(false);
		//關閉主界面技能介紹
		SkillDescriptObj.SetActive(false);
		//關閉投骰子面板
		BetRollObj.SetActive(false);
		//開啟關卡選擇功能列表
		LevelSelectObj.SetActive(true);
		//關閉暱稱資訊介面
		NickNameUIObj.SetActive(false);

		LevelSettingComponent.UpdateLevelProgress();

		UnloadMainUI();
	}

	public void OpenSkillDescriptUI()
	{
		
		// The skill panel sits at y 0 over the main menu and at y 75 otherwise. Only the vertical
		// position changes; x and z are kept.
		if(MainUIObj.activeInHierarchy == true)
		{
			SkillDescriptObj.GetComponent<RectTransform>().localPosition = new Vector3(SkillDescriptObj.GetComponent<RectTransform>().localPosition.x,0,SkillDescriptObj.GetComponent<RectTransform>().localPosition.z );
		}
		else
		{
			SkillDescriptObj.GetComponent<RectTransform>().localPosition = new Vector3(SkillDescriptObj.GetComponent<RectTransform>().localPosition.x,75,SkillDescriptObj.GetComponent<RectTransform>().localPosition.z );
		}

		//開啟技能介紹面板
		SkillDescriptObj.SetActive(true);

		UnloadMainUI();
	}

	public void OpenBetRollUI()
	{
		// The dice panel's images are loaded before the panel is shown and are released again by
		// the return paths.
		SceneTurntableComponent.LoadResourcesUI();
		//開啟投骰子面板
		BetRollObj.SetActive(true);
		//開啟上方BACK功能列表
		UpInfo_BackObj.SetActive(true);
		//關閉上方積分UI界面
		UpInfo_ScoreObj.SetActive(false);
		//關閉主UI界面
		MainInfoObj.SetActive(false);
		NickNameUIObj.SetActive(false);

		UnloadMainUI();
	}

	public void OpenNickNameUI()
	{
		NickNameManagerComponent.UpdateNickNameUI();
		//關閉道具面板UI
		ItemMallObj.SetActive(false);
		//關閉投骰子面板
		BetRollObj.SetActive(false);
		//開啟暱稱資訊介面
		NickNameUIObj.SetActive(true);
		//開啟上方BACK功能列表
		UpInfo_BackObj.SetActive(true);
		//關閉上方積分UI界面
		UpInfo_ScoreObj.SetActive(false);
		//關閉主UI界面
		MainInfoObj.SetActive(false);
		//關閉技能介紹
		SkillDescriptObj.SetActive(false);
		//關閉關卡選擇功能列表
		LevelSelectObj.SetActive(false);

		UnloadMainUI();
	}
	
	public void ShowAd()
	{
			AdManager.ShowData _ShowData = new AdManager.ShowData();
			// Pause is set so the game halts while the video plays.
			_ShowData._ShowOptions.pause = true;
			_ShowData._ShowOptions.resultCallback = AdShowCallBack;
		_ShowData._ZoneId = AdManager.EZoneID.zone1;
			// Called instead of showing anything when the ad zone has no video ready.
			_ShowData._NotYetReadyCallback = ADNotReady;
			_AdManager.Show(_ShowData);

	}
	
    /// <summary>
    /// Only a fully watched ad grants the reward. Skipped and failed results are just logged.
    /// </summary>
    void AdShowCallBack(ShowResult result)
    {
			switch (result)
			{
			case ShowResult.Finished:
				SceneTurntableComponent.WatchADOver();
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
			}
    }

    void ADNotReady()
    {
		Debug.Log("-----------------ADNotReady");
    }
}
