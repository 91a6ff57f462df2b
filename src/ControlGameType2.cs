/*
 * Runs one round of a timing game: items slide right to left along a belt, and each player click
 * grades the front item by its x position. SetSpawnCount resets the items and starts a coroutine
 * that activates them one by one and tweens each to the end of the belt. Clicks go to
 * CheckIsClickItem, which scores the item and removes it; items that reach the end unclicked are
 * removed by GoFinal as breaks in the combo. MoveingItem, SpawnOver and IsFinish are shared by
 * these paths so the round ends once, through BeltControlComponent.TaiCoEatFinish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class ControlGameType2 : MonoBehaviour {

    /// <summary>
    /// Centre and width, in local x, of the perfect zone; SetPerfactArea derives every grading
    /// boundary from these two.
    /// </summary>
    public float CenterPos = -447.47f;
    public float NowAreaValue = 100f;
    public Sprite MissImage, BadImage, GoodImage, PerfactImage;
    public GameObject StatusObj, StatusObj_1;
    public Image StatusImage, StatusImage_1;
    public Sprite OpenMouseImage;
    public Image FaceImage;
    /// <summary>
    /// Items are taken in index order, so a spawn count larger than this list throws when
    /// SpawnItemMode indexes past its end.
    /// </summary>
    public List<GameObject> SpawnItemRectList = new List<GameObject>();
    public List<Image> SpawnItemImageList = new List<Image>();
    /// <summary>
    /// Items on the belt not yet judged, in spawn order, so index 0 is the item that has travelled
    /// furthest left.
    /// </summary>
    public List<GameObject> MoveingItem = new List<GameObject>();
    public GameObject ClickPerfact, ClickPerfact_1;
    public ClickScrollControl ClickControlComponent;
    public GameObject Type2Obj;
    public BeltControl BeltControlComponent;
    public bool SpawnOver = false;

    private float halfValue = 0f;
    private float PerfactLeft = 0f ,PerfactRight = 0f, GoodLeft = 0f, GoodRight = 0f, BadLeft = 0f, BadRight = 0f;
    public RectTransform PA_AreaTransform;
    /// <summary>
    /// Guards the end of the round so that TaiCoEatFinish is reached once, whether through a click
    /// or through GoFinal.
    /// </summary>
    bool IsFinish = false;
	// Use this for initialization
	void Start () {
        SetPerfactArea();
	}
    public void SetStatusOrginal()
    {
        StatusObj.SetActive(false);
        StatusObj_1.SetActive(false);
    }

    /// <summary>
    /// Resets the round flags and positions before spawning; the spawn coroutine depends on
    /// ResetAllImage having returned every item to the right-hand start.
    /// </summary>
    public void SetSpawnCount(int SetCount)
    {
        IsFinish = false;
        SpawnOver = false;
        FaceImage.sprite = OpenMouseImage;
        ResetAllImage();
        StartCoroutine(SpawnItemMode(SetCount));
    }

    public void ChangeAllImage(Sprite ChangeIcon)
    {
        foreach (Image item in SpawnItemImageList)
        {
            item.sprite = ChangeIcon;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    IEnumerator SpawnItemMode(int MoveCount)
    {
        // The int overload of Random.Range excludes its maximum, so every item takes 2 seconds to
        // cross the belt.
        int Sec = Random.Range(2, 3);
        for (int i = 0; i < MoveCount; i++)
        {
            float Rand = Random.Range(0.2f, 0.7f);
            MoveingItem.Add(SpawnItemRectList[i]);
            SpawnItemRectList[i].SetActive(true);
            ZTween.use(SpawnItemRectList[i]).moveTo(new Vector3(-766f,-40f,0f), Sec).call(GoFinal);
            // SpawnOver turns true before the last wait, so clearing the belt just after the last
            // spawn already ends the round.
            if (i == MoveCount - 1)
            {
                SpawnOver = true;
            }
            yield return new WaitForSeconds(Rand);
        }
        SpawnOver = true;
    }

    /// <summary>
    /// Called when a tween ends; removes the first item found past x -759 as a miss.
    /// </summary>
    public void GoFinal()
    {
        if (IsFinish)
        {
            return;
        }
        foreach (GameObject item in MoveingItem)
        {
            if (item.transform.localPosition.x <= -759f && MoveingItem.Contains(item))
            {
                MoveingItem.Remove(item);
                ClickControlComponent.CheckCombo(false);
                if (MoveingItem.Count == 0 && SpawnOver)
                {
                    BeltControlComponent.ClickScrollAreaObjType2.SetActive(false);
                    SoundManager.instance.SetBg2Stop();
                    BeltControlComponent.TaiCoEatFinish();
                    IsFinish = true;
                }
                // Stops the loop right after Remove, since continuing a foreach over a list that
                // has just changed would throw.
                break;
            }
        }
    }

    /// <summary>
    /// With the defaults (centre -447.47, width 100) the zones are perfect -497.47 to -397.47, good
    /// -617.47 to -197.47 and bad -697.47 to 102.53; anything else is a miss.
    /// </summary>
    public void SetPerfactArea()
    {
        PA_AreaTransform.sizeDelta = new Vector2(NowAreaValue,37f);
        halfValue = NowAreaValue / 2f;
        PerfactLeft = CenterPos - halfValue;
        PerfactRight = CenterPos + halfValue;
        GoodLeft = PerfactLeft - 120f;
        GoodRight = PerfactRight + 200;
        BadLeft = GoodLeft - 80;
        BadRight = GoodRight + 300f;
    }

    public void ResetAllImage()
    {
        foreach (var item in SpawnItemRectList)
        {
            item.transform.localPosition = new Vector3(791.6f,-40f,0f);
        }
    }

    public void CheckIsClickItem()
    {
        // An empty belt ends the round here only once spawning is done; before that the click is
        // ignored.
        if (MoveingItem == null || MoveingItem.Count <= 0)
        {
            if (SpawnOver)
            {
                if (!IsFinish)
                {
                    BeltControlComponent.ClickScrollAreaObjType2.SetActive(false);
                    BeltControlComponent.TaiCoEatFinish();
                    IsFinish = true;
                }
            }
            else
            {
                return;
            }
        }

        if (MoveingItem.Count == 0)
        {
            return;
        }
        // Only the front item is graded, so a click never judges a later item that happens to be
        // nearer the zone.
        var Item = MoveingItem[0];
        if (Item == null)
        {
            return;
        }

        Vector3 ItemV3 = Item.transform.localPosition;

        if (ItemV3.x >=PerfactLeft && ItemV3.x <= PerfactRight)
        {
            SoundManager.instance.PlayPass(2);
            SoundManager.instance.PlayGo(11);
            // The second effect and status object are used while the first is still showing, so
            // quick successive hits each get a visible popup.
            if (!ClickPerfact.activeInHierarchy)
            {
                ClickPerfact.SetActive(true);
            }
            else
            {
                ClickPerfact_1.SetActive(true);
            }

            StatusImage.sprite = PerfactImage;
            StatusImage_1.sprite = PerfactImage;
            if (StatusObj.activeInHierarchy)
            {
                StatusObj_1.SetActive(true);
            }
            else
            {
                StatusObj.SetActive(true);
            }
            
            ClickControlComponent.CheckCombo(true);
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_0_PerfactScore);
            BeltControlComponent.ClickTyoe_0_PerfactTime++;
        }
        else if (ItemV3.x >= GoodLeft && ItemV3.x <= GoodRight)
        {

            SoundManager.instance.PlayGo(30);

            StatusImage.sprite = GoodImage;
            StatusImage_1.sprite = GoodImage;
            if (StatusObj.activeInHierarchy)
            {
                StatusObj_1.SetActive(true);
            }
            else
            {
                StatusObj.SetActive(true);
            }
            ClickControlComponent.CheckCombo(true);
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_1_GoodScore);
            BeltControlComponent.ClickTyoe_1_GoodTime++;
        }
        else if (ItemV3.x >= BadLeft && ItemV3.x <= BadRight)
        {
            SoundManager.instance.PlayGo(31);

            StatusImage.sprite = BadImage;
            StatusImage_1.sprite = BadImage;
            if (StatusObj.activeInHierarchy) 
            {
                StatusObj_1.SetActive(true);
            }
            else
            {
                StatusObj.SetActive(true);
            }
            ClickControlComponent.CheckCombo(false);
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_2_BadScore);
            BeltControlComponent.ClickTyoe_2_BadTime++;
        }
        else
        {
            SoundManager.instance.PlayGo(32);

            StatusImage.sprite = MissImage;
            StatusImage_1.sprite = MissImage;
            if (StatusObj.activeInHierarchy)
            {
                StatusObj_1.SetActive(true);
            }
            else
            {
                StatusObj.SetActive(true);
            }
            ClickControlComponent.CheckCombo(false);
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_3_MissScore);
            BeltControlComponent.ClickTyoe_3_MissTime++;
        }
        // Removing the item here keeps GoFinal from later counting it as a miss.
        MoveingItem.Remove(Item);
        Item.SetActive(false);
        // The last graded item ends the round; IsFinish is set at once so GoFinal and later clicks
        // do nothing while DelayToExit waits.
        if (MoveingItem.Count == 0 && SpawnOver && !IsFinish)
        {
            BeltControlComponent.ClickScrollAreaObjType2.SetActive(false);
            SoundManager.instance.SetBg2Stop();
            StartCoroutine(DelayToExit());
            IsFinish = true;
        }
    }

    /// <summary>
    /// Waits half a second before calling TaiCoEatFinish, so the last grade can still be seen.
    /// </summary>
    IEnumerator DelayToExit()
    {
        yield return new WaitForSeconds(0.5f);
        BeltControlComponent.TaiCoEatFinish();
    }
}
