/*
 * Serializable skill definition holding descriptions in four languages, the current level,
 * per-level data and the UI elements that show its upgrade state.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

[System.Serializable]
public class SkillData {
    public string Name;
    public string Descript_CHT;
    public string Descript_CN;
    public string Descript_En;
    public string Descript_JP;
    public ObscuredInt NowLevel;
    public Text SkillUpValue_From;
    public Text SkillUpValue_To;
    public Text SkillUpValue_NeedMoney;
    public GameObject UpgrageBtnObj;
    public GameObject MaxObj;
    public Text DescriptText;
    public Sprite SkillIcon;
    public Image LockBuyImg;
    /// <summary>
    /// Starts as an empty list, so a newly constructed instance has no null list.
    /// </summary>
    public List<LevelData> LevelDatas = new List<LevelData>();

}
