/*
 * Tracks the player's coin balance, held in a record from the game data manager, and keeps the
 * on-screen balance text, floating gain and loss popups and a remote service in step with it.
 * Awake initializes the data manager so that Start can load five records. Start then shows the
 * balance and grants a one-time 20000 bonus. AddMoney and LessMoney change the balance, show a
 * popup, refresh the text and report the new total. UpdateMoneyInfo refreshes the text and the
 * service after outside changes.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class PlayerData : MonoBehaviour {

	public GDEEatMainDataData MainData;
	public GDELevelDesignData LevelDesign;
	public GDEAwardDatasData AwardDatas;
    public GDENickNameLevelData NickNameData;
    public GDESkillManagerData SkillManagerData;

	//金币信息文本
	public Text MoneyInfoText;

	//增加金币文本
	public Text JumpAddMoneyText;
	
	public GameObject JumpAddMoneyObj;

	//减少金币文本
	public Text JumpLessMoneyText;

	//金币文本飞行对象
	public GameObject JumpLessMoneyObj;

	//减少金币文本1
	public Text JumpLessMoneyText1;

	//金币文本飞行对象1
	public GameObject JumpLessMoneyObj1;

	//减少金币文本2
	public Text JumpLessMoneyText2;

	//金币文本飞行对象2
	public GameObject JumpLessMoneyObj2;

    public SkillManager SkillManagerComponent;

    public GameObject ItemBuyObj;

    public FDGameService FDGameServiceomponent;

    /// <summary>
    /// This runs before Start, so the data manager is ready before any record lookup.
    /// </summary>
    void Awake()
    {
        GDEDataManager.Init("EAT");
    }

	// Use this for initialization
	void Start () {

		// A failed lookup only logs an error, and Start carries on.
		if(!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.EatMainData_EatMainData, out MainData))
		{
			Debug.LogError("Error reading character data!");
		}

		if(!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.LevelDesign_LevelDesign, out LevelDesign))
		{
			Debug.LogError("Error reading character data!");
		}
		
		if(!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.AwardDatas_AwardDatas, out AwardDatas))
		{
			Debug.LogError("Error reading character data!");
		}

        if (!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.SkillManager_SkillManager, out SkillManagerData))
        {
            Debug.LogError("Error reading character data!");
        }

        if (!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.NickNameLevel_NickNameLevel, out NickNameData))
        {
            Debug.LogError("Error reading character data!");
        }

		// Groups thousands, so 1234567 shows as "1,234,567" under a comma-grouping culture.
		string moneyText = MainData.PlayerMoney.ToString("#,##0");
		
		MoneyInfoText.text = moneyText;

        // A missing key marks a first run. Setting the key before AddMoney grants the bonus only
        // once per saved preferences.
        if (PlayerPrefs.HasKey("IsRedGet") == false)
        {
            PlayerPrefs.SetInt("IsRedGet", 1);
			AddMoney(20000);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// For callers that change the balance directly. It shows no popup.
	/// </summary>
	public void UpdateMoneyInfo()
	{
		string moneyText = MainData.PlayerMoney.ToString("#,##0");
		
		MoneyInfoText.text = moneyText;

        FDGameServiceomponent.UpdateRich(MainData.PlayerMoney);
	}

	public void AddMoney(int addMoney)
	{
		// Zero is skipped, so no "+0" popup appears and the service is not called.
		if(addMoney == 0)
		{
			return;
		}
		
		MainData.PlayerMoney += addMoney;
		
		JumpAddMoneyText.text = "+" + addMoney.ToString("#,##0");
		
		JumpAddMoneyObj.SetActive(true);
		
		MoneyInfoText.text = MainData.PlayerMoney.ToString("#,##0");
		
		// The item shop data is refreshed only while its panel is active in the hierarchy.
		if(ItemBuyObj.activeInHierarchy)
		{
			SkillManagerComponent.UpdateItemMallUISkillData();
		}

        FDGameServiceomponent.UpdateRich(MainData.PlayerMoney);
	}

	public void LessMoney(int lessMoney)
	{
		// If the balance is too small, nothing changes. For example, a balance of 500 and a cost
		// of 800 leaves 500, with no popup and no service update.
		if(MainData.PlayerMoney >= lessMoney)
		{
			MainData.PlayerMoney -= lessMoney;


			// The three popups let deductions overlap. The first inactive popup is used, and if
			// all three are active, the third is overwritten.
			if(JumpLessMoneyObj.activeInHierarchy == false)
			{
				JumpLessMoneyText.text = "-"+lessMoney.ToString("#,##0");
				
				JumpLessMoneyObj.SetActive(true);
				
				MoneyInfoText.text = MainData.PlayerMoney.ToString("#,##0");

			}
			else if(JumpLessMoneyObj1.activeInHierarchy == false)
			{
				JumpLessMoneyText1.text = "-"+lessMoney.ToString("#,##0");
				
				JumpLessMoneyObj1.SetActive(true);
				
				MoneyInfoText.text = MainData.PlayerMoney.ToString("#,##0");
			}
			else
			{
				JumpLessMoneyText2.text = "-"+lessMoney.ToString("#,##0");
				
				JumpLessMoneyObj2.SetActive(true);
				
				MoneyInfoText.text = MainData.PlayerMoney.ToString("#,##0");
			}

            FDGameServiceomponent.UpdateRich(MainData.PlayerMoney);
		}
	}
}
