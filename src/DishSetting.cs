/*
 * Serializable data for one dish entry, editable in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DishSetting {

    public int Type;
    public int SusiImageID;
    public int Interval;
    public int ClickCount;
    public int Money;
    public int LastCashCount = 5;
}
