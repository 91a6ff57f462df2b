/*
 * Runs the nickname rank screen from PlayerComponent.NickNameData and the AllNickLevel table: it
 * fills the rank list, three pairs of icon images and two experience sliders, and performs
 * rank-ups. ClickUpgradeBtn checks the threshold, advances the level, refreshes every view through
 * the other Update methods and pays the previous level's bonus. Experience is never deducted on
 * rank-up, so each UpgradeExp works as a running total. Sprites that UpdateNickNameUI loads from
 * Resources are released again by UnloadAllImage.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class NickNameManager : MonoBehaviour 
{
	/// <summary>
	/// Local y positions for PosRect, indexed by level, so it needs an entry for every level index.
	/// </summary>
	public List<float> NickNamePos = new List<float>();
	public ObscuredInt NowLevel = 0;
	public ObscuredInt NowExp = 0;
	public List<NickNameUIItem> NickNameUIItems = new List<NickNameUIItem>();
	public List<NickName> AllNickLevel = new List<NickName>();
	public Image UpInfo_IconImg;
	public Image UpInfo_IconName;
	public Image NickUI_IconImg;
	public Image NickUI_IconName;
	public Image End_IconImg;
	public Image End_IconName;
	public Slider NickUI_ExpSlider;
	public Slider EndUI_ExpSlider;
	public Image TitleImage; 
	public Image PlayerImage; 
	
	public RectTransform PosRect;
	public PlayerData PlayerComponent;
	/// <summary>
	/// Both icon lists are indexed by level, and ClickUpgradeBtn also reads level + 1, so each
	/// needs one entry per level.
	/// </summary>
	public List<Sprite> NickNameLevelIcon = new List<Sprite>();
	public List<Sprite> NickNameLevelJapanIcon = new List<Sprite>();
	public GameObject LevelUpAnimObj;
	public Image LevelUPIcon_Last;
	public Image LevelUPIcon_Next;
	public Image LevelUpAnimImage; 
	public GameObject CanUpArea;
	public Text RewardText;
	public GameObject NoUpArea;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void UnloadAllImage()
	{
		// Clears the same images UpdateNickNameUI fills, so that UnloadUnusedAssets can release
		// the sprites loaded from Resources.
		for(int i = 0 ; i < NickNameUIItems.Count ; ++i )
		{
			NickNameUIItems[i].SelectImg.transform.parent.GetComponent<Image>().sprite = null;
		}
		TitleImage.sprite = null;
		PlayerImage.sprite = null;
		LevelUpAnimImage.sprite = null;
		Resources.UnloadUnusedAssets();
	}
	public void UpdateNickNameUI()
	{
		// Item i gets sprite Nick/Nick_i, and only the item matching the current level shows
		// SelectImg and hides UnlockImg. Both branches show the same buff value.
		for(int i = 0 ; i < NickNameUIItems.Count ; ++i )
		{
			string pathStr =  "Nick/Nick_" + i;
			NickNameUIItems[i].SelectImg.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>(pathStr);
			if(PlayerComponent.NickNameData.NowLevel == i)
			{
				NickNameUIItems[i].SelectImg.enabled = true;
				NickNameUIItems[i].UnlockImg.enabled = false;
				NickNameUIItems[i].PercentText.text = AllNickLevel[i].AddBuffValue.ToString();
			}
			else
			{
				NickNameUIItems[i].SelectImg.enabled = false;
				NickNameUIItems[i].UnlockImg.enabled = true;
				NickNameUIItems[i].PercentText.text = AllNickLevel[i].AddBuffValue.ToString();
			}
		}
		Vector3 TargetPos = PosRect.localPosition;
		// Scrolls the list so the current level's entry sits at its stored y offset.
		TargetPos.y = (NickNamePos[PlayerComponent.NickNameData.NowLevel]);
		PosRect.localPosition = TargetPos;
		TitleImage.sprite = Resources.Load<Sprite>("Nick/Level");
		PlayerImage.sprite = Resources.Load<Sprite>("Nick/Player");
		UpdateAllGameExpUI();
	}
	public void UpdateAllGameNickUIIcon()
	{
		UpInfo_IconName.sprite = NickNameLevelJapanIcon[PlayerComponent.NickNameData.NowLevel];
		NickUI_IconName.sprite = NickNameLevelJapanIcon[PlayerComponent.NickNameData.NowLevel];
		End_IconName.sprite = NickNameLevelJapanIcon[PlayerComponent.NickNameData.NowLevel];
		
		UpInfo_IconImg.sprite = NickNameLevelIcon[PlayerComponent.NickNameData.NowLevel];
		NickUI_IconImg.sprite = NickNameLevelIcon[PlayerComponent.NickNameData.NowLevel];
		End_IconImg.sprite = NickNameLevelIcon[PlayerComponent.NickNameData.NowLevel];
	}
	public void ClickUpgradeBtn()
	{
		int UpgradeExp = 0;
		// At the last level HaveNextLevel is false, so the button does nothing.
		if(AllNickLevel[PlayerComponent.NickNameData.NowLevel].HaveNextLevel)
		{
			UpgradeExp = AllNickLevel[PlayerComponent.NickNameData.NowLevel].UpgradeExp;
			
			if(PlayerComponent.NickNameData.NowExp >= UpgradeExp)
			{
				SoundManager.instance.PlayGo(26);
				LevelUpAnimImage.sprite = Resources.Load<Sprite>("Nick/Up");
				// The animation's before and after icons are set before the level changes, so Last
				// shows the current level and Next the one after it.
				LevelUPIcon_Last.sprite = NickNameLevelIcon[PlayerComponent.NickNameData.NowLevel];
				LevelUPIcon_Next.sprite = NickNameLevelIcon[PlayerComponent.NickNameData.NowLevel+1];
				LevelUpAnimObj.SetActive(true);
				
				PlayerComponent.NickNameData.NowLevel += 1;
				// The buff comes from the new level's entry, truncated to int.
				PlayerComponent.NickNameData.NowAddBuff = (int)AllNickLevel[PlayerComponent.NickNameData.NowLevel].AddBuffValue;
				UpdateAllGameNickUIIcon();
				UpdateNickNameUI();
				UpdateAllGameExpUI();
				// After the increment, LastIndex is the level just left, so the bonus paid matches
				// the GetBonus that RewardText showed before the click.
				int NowIndex = PlayerComponent.NickNameData.NowLevel;
				int LastIndex = NowIndex - 1;
				PlayerComponent.AddMoney(AllNickLevel[LastIndex].GetBonus);
			}
		}
	}
	public void AddExp(int AddExpValue)
	{
		// Negative gains are ignored; a gain of zero still refreshes the sliders.
		if(AddExpValue < 0)
			return;
		
		PlayerComponent.NickNameData.NowExp += AddExpValue;
		UpdateAllGameExpUI();
	}
	public void ShowEndExpUpAnimation(int AddExp)
	{
		int NowValue = PlayerComponent.NickNameData.NowExp;
		int TargetValue = NowValue + AddExp;
		// When experience is already past the bar's max, nothing is shown, but the gain is still
		// added.
		if(EndUI_ExpSlider.maxValue < NowValue)
		{
			PlayerComponent.NickNameData.NowExp += AddExp;
			return;
		}
		// Integer division: adding 65 gives steps of 2, reaching NowValue + 60 after the 30 steps,
		// and the assignment after the loop lands on the exact target. Only the end-screen slider
		// moves here; the rank screen slider and upgrade area are not refreshed.
		int ShowOneLoopCount = (TargetValue - NowValue)/30;
		
		int InsertValue = NowValue;
		
		for(int i = 0 ; i < 30 ; ++i)
		{
			InsertValue = ShowOneLoopCount + InsertValue;
			EndUI_ExpSlider.value = InsertValue;
		}
		
		InsertValue = TargetValue;
		EndUI_ExpSlider.value = InsertValue;
		PlayerComponent.NickNameData.NowExp += AddExp;
		
	}
	public void UpdateAllGameExpUI()
	{
		int NowLevelIndex = PlayerComponent.NickNameData.NowLevel;
		int UpgradeExpValue = 0;
		if(AllNickLevel[NowLevelIndex].HaveNextLevel)
		{
			UpgradeExpValue = AllNickLevel[NowLevelIndex].UpgradeExp;
		}
		if(NowLevelIndex == 0)
		{
			NickUI_ExpSlider.minValue = 0;
			NickUI_ExpSlider.maxValue = UpgradeExpValue;
			EndUI_ExpSlider.minValue = 0;
			EndUI_ExpSlider.maxValue = UpgradeExpValue;
			NickUI_ExpSlider.value = PlayerComponent.NickNameData.NowExp;
			EndUI_ExpSlider.value = PlayerComponent.NickNameData.NowExp;
		}
		else
		{
			// The bar runs from the previous level's UpgradeExp to this level's, e.g. thresholds
			// 100 and 250 give a 100 to 250 bar at level index 1.
			int LastExp = AllNickLevel[NowLevelIndex-1].UpgradeExp;
			NickUI_ExpSlider.minValue = LastExp;
			NickUI_ExpSlider.maxValue = UpgradeExpValue;
			EndUI_ExpSlider.minValue = LastExp;
			EndUI_ExpSlider.maxValue = UpgradeExpValue;
			NickUI_ExpSlider.value = PlayerComponent.NickNameData.NowExp;
			EndUI_ExpSlider.value = PlayerComponent.NickNameData.NowExp;
		}
		
		// The upgrade area appears only when the bar has reached its max and a next level exists;
		// the reward shown is this level's GetBonus.
		if(NickUI_ExpSlider.value >= UpgradeExpValue && AllNickLevel[NowLevelIndex].HaveNextLevel)
		{
			CanUpArea.SetActive(true);
			NoUpArea.SetActive(false);
			RewardText.text = AllNickLevel[NowLevelIndex].GetBonus.ToString();
		}
		else
		{
			CanUpArea.SetActive(false);
			NoUpArea.SetActive(true);
			RewardText.text = string.Empty;
		}
	}
}
