using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The item mall: shows each skill at its saved level and upgrades it for coins. AllSkillData is
/// indexed like the saved SkillManagerData.AllSkill list.
/// </summary>
public class SkillManager : MonoBehaviour
{
	public List<SkillData> AllSkillData = new List<SkillData>();
	public PlayerData PlayerDataComponent;

	// Use this for initialization
	void Start ()
	{
		UpdateItemMallUISkillData();
	}

	//刷新道具面板
	public void UpdateItemMallUISkillData()
	{
		for (int i = 0; i < AllSkillData.Count; i++)
		{
			SkillData Skill = AllSkillData[i];
			int NowLevel = PlayerDataComponent.SkillManagerData.AllSkill[i].NowLevel;
			LevelData NowLevelData = Skill.LevelDatas[NowLevel];
			// Skill 3 adds lives, shown as a plain number; every other buff is a percent, as in the
			// pre-round shop.
			string Unit = i == 3 ? string.Empty : "%";
			Skill.SkillUpValue_From.text = "+" + NowLevelData.AddBuff.ToString() + Unit;
			if (NowLevelData.HasNextLevel)
			{
				Skill.SkillUpValue_To.text = "+" + Skill.LevelDatas[NowLevel + 1].AddBuff.ToString() + Unit;
				Skill.SkillUpValue_NeedMoney.text = NowLevelData.UpgradeNeedMoney.ToString("#,##0");
				Skill.UpgrageBtnObj.SetActive(true);
				Skill.MaxObj.SetActive(false);
			}
			else
			{
				Skill.SkillUpValue_To.text = string.Empty;
				Skill.SkillUpValue_NeedMoney.text = string.Empty;
				Skill.UpgrageBtnObj.SetActive(false);
				Skill.MaxObj.SetActive(true);
			}
			// Level 0 is not yet bought, so the pre-round shop refuses it.
			Skill.LockBuyImg.enabled = NowLevel == 0;
			int LanguageType = PlayerDataComponent.MainData.LanguageType;
			if (LanguageType == 0)
			{
				Skill.DescriptText.text = Skill.Descript_CHT;
			}
			else if (LanguageType == 1)
			{
				Skill.DescriptText.text = Skill.Descript_CN;
			}
			else if (LanguageType == 3)
			{
				Skill.DescriptText.text = Skill.Descript_JP;
			}
			else
			{
				Skill.DescriptText.text = Skill.Descript_En;
			}
		}
	}

	//升級技能
	public void ClickUpgradeBtn(int SkillID)
	{
		int NowLevel = PlayerDataComponent.SkillManagerData.AllSkill[SkillID].NowLevel;
		LevelData NowLevelData = AllSkillData[SkillID].LevelDatas[NowLevel];
		if (!NowLevelData.HasNextLevel || PlayerDataComponent.MainData.PlayerMoney < NowLevelData.UpgradeNeedMoney)
		{
			SoundManager.instance.PlayGo(28);
			return;
		}
		PlayerDataComponent.LessMoney(NowLevelData.UpgradeNeedMoney);
		PlayerDataComponent.SkillManagerData.AllSkill[SkillID].NowLevel += 1;
		UpdateItemMallUISkillData();
	}
}
