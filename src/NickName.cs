/*
 * Serializable nickname level data, held in anti-cheat obscured types, plus the UI references that
 * display each nickname entry.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

[System.Serializable]
public class NickNameUIItem
{
    public Text PercentText;
    public Image UnlockImg;
    public Image SelectImg;
}

[System.Serializable]
public class NickName {
    public ObscuredInt UpgradeExp;
    public ObscuredInt GetBonus;
    public bool HaveNextLevel;
    public ObscuredFloat AddBuffValue;

}
