/*
 * Plain data for one level: dish settings, belt speed, eat time and win money, plus UI references
 * for its lock state and display. It has no behaviour.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Serializable so Unity can save these fields and show them in the inspector when a component
/// holds a Level.
/// </summary>
[Serializable]
public class Level
{
    public string LevelName = string.Empty;
    public List<DishSetting> LevelSettnig = new List<DishSetting>();
    public int GameType = 0;
    public float BeltSpeed = 200;
    public int EatTime = 240;
    public int WinMoney = 0;
    public bool IsShowOpen = false;

    public GameObject LockObj;
    public GameObject UnLockObj;

    public Image LevelPicImage;
    public Text GoalText;
    public Text PaymentText;
    public Image SelectImage;
    public Image NewImage;
    public Image UnlockBg;
    public Image ClockImg;

    public bool IsPlayOnce = false;
    public int ArtType = 0;
}
