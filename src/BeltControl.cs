/*
 * Runs one round of a conveyor-belt eating game. Belt slots slide left each frame and wrap back to
 * the start when they pass an end marker. On each wrap a slot may get a dish whose tap count, tint
 * and challenge type come either from the level's entry list or from random ranges. StartGame
 * prepares a round and ResetAllBelt clears all round state, but belts move only once
 * CDOverAndStartGame sets IsStartMove. Tapping a belt dish (ClickBeltSusi) opens one challenge at
 * a time, ClickBigSusi or TaiCoEatFinish finish it, and LastClickSusiTime reopens belt taps. A
 * round ends through DealyToLose when time or lives run out, or through EatLastCash when the final
 * dish is eaten, and the end screen then runs a chain of count-up coroutines that pay out score,
 * money and experience.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// DishObjs, TipObjs and SusiImage are filled in BeltObjs order, yet most later code indexes them
/// by each belt's BeltInformation.OrginalPosID. That ID must equal the belt's index in BeltObjs, or
/// dish, tip and image lookups land on another belt.
/// </summary>
public class BeltControl : MonoBehaviour
{
    /// <summary>
    /// Runs once before play. It caches each belt's starting x, which ResetAllBelt uses to put the
    /// belts back. It also takes child 0 as the dish, child 1 as the tip marker and the Image on
    /// child 0's first child as the food picture, so every belt needs that child layout or GetChild
    /// fails.
    /// </summary>
    private void Start()
    {
        int index = 0;
        foreach (GameObject belt in this.BeltObjs)
        {
            this.OrginlBeltPos.Add(belt.transform.localPosition.x);
            // NowIndex starts as the list position, and ChangeSlotInfoAndResetPos counts it down
            // with wrap-around each time the belt recycles.
            belt.GetComponent<BeltInformation>().NowIndex = index;
            this.DishObjs.Add(belt.transform.GetChild(0).gameObject);
            this.TipObjs.Add(belt.transform.GetChild(1).gameObject);
            this.SusiImage.Add(belt.transform.GetChild(0).GetChild(0).GetComponent<Image>());
            index++;
        }
    }

    /// <summary>
    /// Replays the level last passed to StartGame, running the full setup again, including the
    /// skill-buy panel.
    /// </summary>
    public void ReplayClick()
    {
        this.StartGame(this.NowLevelParam);
    }

    /// <summary>
    /// Pausing is refused until the start countdown has ended. While IsPause is set, Update returns
    /// at once, so belts, the timer and the wrap checks all freeze.
    /// </summary>
    public void ClickPauseBtn()
    {
        if (!this.IsCdOver)
        {
            return;
        }
        this.IsPause = true;
        this.PauseBtn.SetActive(false);
        this.StartBtn.SetActive(true);
    }

    /// <summary>
    /// Unpausing has no countdown check; it only clears IsPause and swaps the buttons back.
    /// </summary>
    public void ClickStartBtn()
    {
        this.IsPause = false;
        this.PauseBtn.SetActive(true);
        this.StartBtn.SetActive(false);
    }

    /// <summary>
    /// Returns every round field and end-screen widget to its pre-round state. StartGame calls it
    /// after choosing art and music and before applying level values, so the speed of 200 and the
    /// zero dish counts set here are then replaced by the level's own.
    /// </summary>
    public void ResetAllBelt()
    {
        this.StopAllAnim();
        this.ControlGameType2Component.Type2Obj.SetActive(false);
        this.ControlGameType2Component.SetStatusOrginal();
        this.ClickScrollAreaObjType2.SetActive(false);
        this.NeedEatTime = 0f;
        this.TimeObj.SetActive(false);
        SoundManager.instance.SetBg2Stop();
        this.NeedEatTime = 0f;
        this.ENDM_SuccessObj.SetActive(false);
        this.ENDM_FailedObj.SetActive(false);
        this.End_NextToMainImage.enabled = false;
        this.BackupExp = 0;
        // Clearing IsCdOver makes ClickPauseBtn ignore taps until the next countdown ends.
        this.IsCdOver = false;
        this.IsPause = false;
        this.PauseBtn.SetActive(true);
        this.StartBtn.SetActive(false);
        this.MaxComboTime = 0;
        this.ClickTyoe_0_PerfactTime = 0;
        this.ClickTyoe_1_GoodTime = 0;
        this.ClickTyoe_2_BadTime = 0;
        this.ClickTyoe_3_MissTime = 0;
        this.ClickTyoe_4_CrazyClickTime = 0;
        this.CDStartObj.SetActive(false);
        this.EndComputerObj.SetActive(false);
        this.BuySkill_0_Img.enabled = false;
        this.BuySkill_1_Img.enabled = false;
        this.BuySkill_2_Img.enabled = false;
        this.NormalHitText.text = string.Empty;
        this.NormalHitScoreText.text = string.Empty;
        this.ComboHitText.text = string.Empty;
        this.ConboHitScoreText.text = string.Empty;
        this.TotalScoreText.text = string.Empty;
        this.TotalMoneyText.text = string.Empty;
        this.New_PerfaceClick_Text.text = string.Empty;
        this.New_GoodClick_Text.text = string.Empty;
        this.New_BadClick_Text.text = string.Empty;
        this.New_MissClick_Text.text = string.Empty;
        this.New_MaxClick_Text.text = string.Empty;
        this.End_SuccessObj.SetActive(false);
        this.End_FailedObj.SetActive(false);
        this.End_NewScoreObj.SetActive(false);
        this.AddScoreObj.SetActive(false);
        this.AddMoneyObj.SetActive(false);
        this.End_AddScoreAnimObj.SetActive(false);
        this.End_AddMoneyAnimObj.SetActive(false);
        this.IsWin = false;
        this.ComboHit = 0;
        this.NormalHit = 0;
        this.EatLast = false;
        this.ClickScrollControlComponent.ClickControlObj.SetActive(false);
        this.ClickScrollAreaObj.SetActive(false);
        this.PassLastCount = 0;
        this.IsSpawnLastCashObj = false;
        this.TeaControlComponent.NowThirstValue = 0f;
        this.TeaControlComponent.ThirstObj.SetActive(false);
        this.TeaControlComponent.SetDrinkOrginal();
        this.TeaControlComponent.ThirstSlider.value = 0f;
        this.TeaControlComponent.UpdateThirstValue();
        this.IsPause = false;
        this.IsStartMove = false;
        this.Speed = 200f;
        this.BigSuiImage.enabled = false;
        // Puts each belt back at its cached start x, clears its click data and tint, and hides its
        // dish and tip. Calling SetAsLastSibling in list order leaves the siblings in BeltObjs
        // order, and on a UI canvas a later sibling is drawn over an earlier one.
        for (int i = 0; i < this.BeltObjs.Count; i++)
        {
            this.DishObjs[i].SetActive(false);
            Vector3 localPosition = this.BeltObjs[i].transform.localPosition;
            this.BeltObjs[i].GetComponent<BeltInformation>().NowIndex = i;
            this.BeltObjs[i].GetComponent<BeltInformation>().ClickTime = 0;
            this.BeltObjs[i].GetComponent<BeltInformation>().ClickType = 0;
            this.BeltObjs[i].transform.GetChild(0).GetComponent<Image>().color = Color.white;
            localPosition.x = this.OrginlBeltPos[i];
            this.TipObjs[i].SetActive(false);
            this.BeltObjs[i].transform.localPosition = localPosition;
            this.BeltObjs[i].transform.SetParent(this.BeltObjs[i].transform.parent);
            this.BeltObjs[i].transform.SetAsLastSibling();
        }
        foreach (GameObject lifeObj in this.LifeObjs)
        {
            lifeObj.SetActive(false);
        }
        this.NeedClickTime = 0;
        this.NowClickTime = 0;
        this.IsCanClickSusi = true;
        this.StartDishCount = 0;
        this.NowSpawnDishCount = 0;
        // Starts at -1 because ChangeSlotInfoAndResetPos increments it before the spawn check.
        // With StartDishCount 2, wraps bring it to 0, 1 and 2, so the third wrapped belt gets the
        // first dish.
        this.PassDishCount = -1;
        this.ClickValue.text = string.Empty;
        this.EatFinishObj.SetActive(false);
        this.NoEatFinishObj.SetActive(false);
        this.EatOverDishCount = 0;
    }

    /// <summary>
    /// Shows one icon per bought skill, in list order. Each sprite comes from
    /// SkillManagerComponent.AllSkillData indexed by skill ID, so every ID must be a valid index.
    /// Only the first three IDs get an icon, and an empty list leaves all three hidden.
    /// </summary>
    public void InitBuySkillIcon(List<int> BuySkillIDList)
    {
        this.BuySkill_0_Img.enabled = false;
        this.BuySkill_1_Img.enabled = false;
        this.BuySkill_2_Img.enabled = false;
        for (int i = 0; i < BuySkillIDList.Count; i++)
        {
            if (i == 0)
            {
                this.BuySkill_0_Img.sprite = this.SkillManagerComponent.AllSkillData[BuySkillIDList[i]].SkillIcon;
                this.BuySkill_0_Img.enabled = true;
            }
            if (i == 1)
            {
                this.BuySkill_1_Img.sprite = this.SkillManagerComponent.AllSkillData[BuySkillIDList[i]].SkillIcon;
                this.BuySkill_1_Img.enabled = true;
            }
            if (i == 2)
            {
                this.BuySkill_2_Img.sprite = this.SkillManagerComponent.AllSkillData[BuySkillIDList[i]].SkillIcon;
                this.BuySkill_2_Img.enabled = true;
            }
        }
    }

    /// <summary>
    /// Called when the start countdown ends. From here on, Update moves belts and ClickPauseBtn
    /// accepts taps.
    /// </summary>
    public void CDOverAndStartGame()
    {
        this.IsCdOver = true;
        this.IsStartMove = true;
    }

    /// <summary>
    /// Leaves the skill-buy panel. ReadyPlayAndLessMoney on the buy component runs first, then the
    /// countdown object is shown; belts stay still until CDOverAndStartGame runs.
    /// </summary>
    public void BuySkillOverAndPlay()
    {
        this.BuySkillToGameComponent.ReadyPlayAndLessMoney();
        this.BuySkillObj.SetActive(false);
        this.CDStartObj.SetActive(true);
        SoundManager.instance.PlayGo(21);
    }

    /// <summary>
    /// Drops this component's and LevelSetting's references to the food sprites before asking Unity
    /// to unload. Resources.UnloadUnusedAssets frees only assets that nothing still references.
    /// </summary>
    public void UnloadAllFoodSprite()
    {
        this.AllAprite = null;
        this.LevelSettingComponent.AllFoodImage = new List<Sprite>();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Appends the sprites for the art type to LevelSettingComponent.AllFoodImage without clearing
    /// the list first. Types 0, 3, 4, 6, 9 and any unlisted value load only the root food path.
    /// Types 1 and 7 load the JP set, 2 USA, 5 India, 8 China and 10 Itali, each followed by the
    /// Special set. Dishes store an index into this list (ImageID), so the order of appends fixes
    /// which sprite each index means for the whole round.
    /// </summary>
    public void LoadFoodIcon(int ArtType)
    {
        this.AllAprite = null;
        if (ArtType == 0 || ArtType == 3 || ArtType == 4 || ArtType == 6 || ArtType == 9)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        if (ArtType == 1)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food/JP");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            // Clearing the array field between loads keeps only the latest batch referenced here,
            // while the list keeps every sprite.
            this.AllAprite = null;
            this.AllAprite = Resources.LoadAll<Sprite>("food/Special");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        if (ArtType == 2)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food/USA");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            this.AllAprite = null;
            this.AllAprite = Resources.LoadAll<Sprite>("food/Special");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        if (ArtType == 5)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food/India");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            this.AllAprite = null;
            this.AllAprite = Resources.LoadAll<Sprite>("food/Special");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        else if (ArtType == 7)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food/JP");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            this.AllAprite = null;
            this.AllAprite = Resources.LoadAll<Sprite>("food/Special");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        else if (ArtType == 8)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food/China");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            this.AllAprite = null;
            this.AllAprite = Resources.LoadAll<Sprite>("food/Special");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        else if (ArtType == 10)
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food/Itali");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            this.AllAprite = null;
            this.AllAprite = Resources.LoadAll<Sprite>("food/Special");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
        else
        {
            this.AllAprite = Resources.LoadAll<Sprite>("food");
            for (int i = 0; i < this.AllAprite.Length; i++)
            {
                this.LevelSettingComponent.AllFoodImage.Add(this.AllAprite[i]);
            }
            return;
        }
    }

    /// <summary>
    /// Prepares a round but does not start it: belts stay still until the skill-buy panel and
    /// countdown lead to CDOverAndStartGame. The level name "Teach" turns on all three tutorial
    /// pauses, and any other name turns them off.
    /// </summary>
    public void StartGame(Level StartLevel)
    {
        if (this.TeachClickObj != null)
        {
            this.TeachClickObj.SetActive(false);
        }
        this.LastSpawnTime = 0f;
        if (StartLevel.LevelName == "Teach")
        {
            this.IsTeachType0Mode = true;
            this.IsTeachType1Mode = true;
            this.IsTeachDrink = true;
        }
        else
        {
            this.IsTeachType0Mode = false;
            this.IsTeachType1Mode = false;
            this.IsTeachDrink = false;
        }
        // The release calls come before LoadFoodIcon, so the new sprites load after the previous
        // level's images are let go. UnloadUnusedAssets runs below, once this round's sprites and
        // music are referenced.
        this.LevelSettingComponent.UnloadAllImage();
        this.MainControlComponent.UnloadMainUI();
        this.TeaControlComponent.LoadLeftWater();
        this.LoadFoodIcon(StartLevel.ArtType);
        // Picks the background track name by art type; any unlisted type keeps the initial
        // "Itali".
        string bgRes = "Itali";
        if (StartLevel.ArtType == 0)
        {
            bgRes = "Infinty";
        }
        else if (StartLevel.ArtType == 1)
        {
            bgRes = "NUTS";
        }
        else if (StartLevel.ArtType == 2)
        {
            bgRes = "USA";
        }
        else if (StartLevel.ArtType == 3)
        {
            bgRes = "UFO";
        }
        else if (StartLevel.ArtType == 4)
        {
            bgRes = "BluseLee";
        }
        else if (StartLevel.ArtType == 5)
        {
            bgRes = "India";
        }
        else if (StartLevel.ArtType == 6)
        {
            bgRes = "Casino";
        }
        else if (StartLevel.ArtType == 7)
        {
            bgRes = "Tokyo_";
        }
        else if (StartLevel.ArtType == 8)
        {
            bgRes = "China";
        }
        else if (StartLevel.ArtType == 9)
        {
            bgRes = "Toilet";
        }
        else if (StartLevel.ArtType == 10)
        {
            bgRes = "Itali";
        }
        SoundManager.instance.SetBgAudioByResources(bgRes);
        Resources.UnloadUnusedAssets();
        this.BuySkillToGameComponent.ResetSkillBuyValue();
        this.BuySkillToGameComponent.SpawnSkillToBuyList();
        this.BuySkillObj.SetActive(true);
        this.NowScoreText.text = string.Empty;
        this.NowScore = 0;
        this.ComboClickObj.SetActive(false);
        this.ClickScrollControlComponent.CheckCombo(false);
        // ResetAllBelt must run before the level values below, because it zeroes StartDishCount
        // and sets Speed to 200.
        this.ResetAllBelt();
        // With life at 0, the first uneaten dish to reach EndPosObj takes it to -1. Update clamps
        // that to 0 and starts DealyToLose, unless SetLifeValue has raised the life first.
        this.LifeVelue = 0;
        this.SetLifeValue(0);
        this.Speed = StartLevel.BeltSpeed;
        this.NowLevelParam = StartLevel;
        // Endless mode: the first dish comes on the third wrapped belt (PassDishCount 0, 1, 2).
        // The remaining-dish counter shows the infinity sign, and LastClickSusiTime never updates
        // it in this mode.
        if (this.NowLevelParam.GameType == -1)
        {
            this.StartDishCount = 2;
            this.EatDishLessCountText.text = "∞";
            return;
        }
        // Timed mode: TimeSpawn starts true so the first qualifying wrap can spawn, and Update
        // counts NeedEatTime down. StartDishCount is still taken from the first entry, though
        // timed levels outside the three scripted names are paced by the clock instead.
        if (this.NowLevelParam.GameType == 1)
        {
            this.TimeSpawn = true;
            this.NeedEatTime = this.NowLevelParam.EatTime;
            this.TimeText.text = this.NowLevelParam.EatTime.ToString();
            this.TimeObj.SetActive(true);
            this.StartDishCount = this.NowLevelParam.LevelSettnig[0].Interval;
            this.EatDishLessCountText.text = this.NowLevelParam.LevelSettnig.Count.ToString();
            return;
        }
        // Scripted and random modes take the first gap from entry 0's Interval. The counter starts
        // at the number of entries, which is also the number of dishes before the final one.
        this.StartDishCount = this.NowLevelParam.LevelSettnig[0].Interval;
        this.EatDishLessCountText.text = this.NowLevelParam.LevelSettnig.Count.ToString();
    }

    /// <summary>
    /// Keeps the label and the stored life in step; Update calls it after every life change.
    /// </summary>
    public void SetLifeValue(int Value)
    {
        this.LifeValueText.text = Value.ToString();
        this.LifeVelue = Value;
    }

    /// <summary>
    /// Per-frame driver, skipped while paused or before the countdown ends. In timed mode it first
    /// counts NeedEatTime down, then moves every belt left and checks it against the tip and end
    /// markers.
    /// </summary>
    private void Update()
    {
        if (this.IsPause)
        {
            return;
        }
        if (!this.IsStartMove)
        {
            return;
        }
        // When the timer reaches 0, IsStartMove goes false, so from the next frame Update returns
        // before this block. DealyToLose therefore starts from here only once, though the belts
        // still move for the rest of this frame.
        if (this.NowLevelParam.GameType == 1)
        {
            this.NeedEatTime -= Time.deltaTime;
            if (this.NeedEatTime <= 0f)
            {
                this.NeedEatTime = 0f;
                this.IsStartMove = false;
                this.IsWin = false;
                this.TimeText.text = Mathf.CeilToInt(this.NeedEatTime).ToString();
                base.StartCoroutine(this.DealyToLose());
            }
            this.TimeText.text = Mathf.CeilToInt(this.NeedEatTime).ToString();
        }
        for (int i = 0; i < this.BeltObjs.Count; i++)
        {
            Vector3 localPosition = this.BeltObjs[i].transform.localPosition;
            int beltID = this.BeltObjs[i].GetComponent<BeltInformation>().OrginalPosID;
            // MoveTowards toward a target 50 units to the left moves the belt by Speed *
            // deltaTime, never more than 50 per frame. At Speed 200 and a 0.02 s frame the belt
            // moves 4 units; a 0.5 s hitch moves it 50, not 100.
            localPosition.x = Mathf.MoveTowards(this.BeltObjs[i].transform.localPosition.x, this.BeltObjs[i].transform.localPosition.x - 50f, this.Speed * Time.deltaTime);
            this.BeltObjs[i].transform.localPosition = localPosition;
            // The tip and its sound start once, as the dish passes the tip position.
            if (this.BeltObjs[i].transform.localPosition.x <= this.TipPosObj.transform.localPosition.x && this.DishObjs[beltID].activeInHierarchy && !this.TipObjs[beltID].activeSelf)
            {
                this.TipObjs[beltID].SetActive(true);
                SoundManager.instance.PlayPass(14);
            }
            // Past the end marker the belt is recycled. A dish still showing there was not taken
            // and costs a life; a taken dish was already hidden by ClickBeltSusi and costs
            // nothing.
            if (this.BeltObjs[i].transform.localPosition.x <= this.EndPosObj.transform.localPosition.x)
            {
                if (this.DishObjs[beltID].activeInHierarchy)
                {
                    this.LifeVelue--;
                    if (this.LifeVelue < 0)
                    {
                        this.LifeVelue = 0;
                    }
                    if (this.LifeVelue <= 0)
                    {
                        base.StartCoroutine(this.DealyToLose());
                    }
                    this.SetLifeValue(this.LifeVelue);
                }
                // The dish is hidden before recycling, so a wrapped belt starts empty unless the
                // spawn check shows the dish again.
                this.DishObjs[beltID].SetActive(false);
                this.ChangeSlotInfoAndResetPos(beltID, this.BeltObjs[i]);
            }
        }
    }

    /// <summary>
    /// Loss sequence. It shows the missed-dish notice and stops the belt at once, then after 2 s
    /// clears the combo visuals and shows the failure movie, and 1.2 s later switches the music.
    /// The score tally does not start here; it begins when PlayEndMovieAndReadyToEndComputer is
    /// called.
    /// </summary>
    private IEnumerator DealyToLose()
    {
        this.NoEatFinishObj.SetActive(true);
        this.IsStartMove = false;
        this.IsWin = false;
        yield return new WaitForSeconds(2f);
        this.StopAllAnim();
        this.IsStartMove = false;
        this.ENDM_FailedObj.SetActive(true);
        SoundManager.instance.PlayGo(25);
        yield return new WaitForSeconds(1.2f);
        SoundManager.instance.SetBgAudio(3);
        SoundManager.instance.PlayPass(6);
    }

    /// <summary>
    /// Hides the combo and crazy-tap visuals and stops the second audio track.
    /// </summary>
    public void StopAllAnim()
    {
        this.ComboClickObj.SetActive(false);
        this.CrazyClickObj.SetActive(false);
        SoundManager.instance.SetBg2Stop();
    }

    /// <summary>
    /// Loads the end-movie sprites from Resources only once a win is reached (EatLastCash), so they
    /// are not held during play; UnLoadSuccessResourcesUI releases them.
    /// </summary>
    public void LoadSuccessResourcesUI()
    {
        this.End_Success_Movie_0_Bg.sprite = Resources.Load<Sprite>("EndSuccess/Movie_0_bg");
        this.End_Success_Movie_0_Word.sprite = Resources.Load<Sprite>("EndSuccess/What");
        this.End_Success_Movie_1_Bg.sprite = Resources.Load<Sprite>("EndSuccess/movie2_bg");
        this.End_Success_Movie_1_Boss.sprite = Resources.Load<Sprite>("EndSuccess/boss");
        this.End_Success_Movie_1_Word_0.sprite = Resources.Load<Sprite>("EndSuccess/w1");
        this.End_Success_Movie_1_Word_1.sprite = Resources.Load<Sprite>("EndSuccess/w2");
        this.End_Success_Movie_1_Word_2.sprite = Resources.Load<Sprite>("EndSuccess/w3");
    }

    /// <summary>
    /// Drops each sprite reference first so that UnloadUnusedAssets can free the sprites.
    /// </summary>
    public void UnLoadSuccessResourcesUI()
    {
        this.End_Success_Movie_0_Bg.sprite = null;
        this.End_Success_Movie_0_Word.sprite = null;
        this.End_Success_Movie_1_Bg.sprite = null;
        this.End_Success_Movie_1_Boss.sprite = null;
        this.End_Success_Movie_1_Word_0.sprite = null;
        this.End_Success_Movie_1_Word_1.sprite = null;
        this.End_Success_Movie_1_Word_2.sprite = null;
        Resources.UnloadUnusedAssets();
    }

    public void LoadFailResourcesUI()
    {
    }

    public void UnLoadFailResourcesUI()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Moves from the end movie to the result screen. It refreshes the nickname icons and
    /// experience UI, stops the music, and starts the count-up chain through ShowEndComputerUI
    /// before releasing the movie sprites.
    /// </summary>
    public void PlayEndMovieAndReadyToEndComputer()
    {
        this.NickNameManagerComponent.UpdateAllGameNickUIIcon();
        this.ENDM_SuccessObj.SetActive(false);
        this.ENDM_FailedObj.SetActive(false);
        SoundManager.instance.SetBgStop();
        this.NickNameManagerComponent.UpdateAllGameExpUI();
        this.ShowEndComputerUI();
        this.UnLoadSuccessResourcesUI();
        this.UnLoadFailResourcesUI();
    }

    /// <summary>
    /// Turns a wrapped belt into the round's final dish. ClickType -1 sends ClickBeltSusi to its
    /// last-dish branch, and ImageID -1 marks that no food sprite is used. ClickTime 1 gets past
    /// ClickBeltSusi's zero check, and IsSpawnLastCashObj stops the spawn checks from making a
    /// second final dish.
    /// </summary>
    public void SpawnLastCashObj(GameObject SpawnBelt)
    {
        SpawnBelt.GetComponent<BeltInformation>().ClickType = -1;
        SpawnBelt.GetComponent<BeltInformation>().ImageID = -1;
        SpawnBelt.GetComponent<BeltInformation>().ClickTime = 1;
        SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
        int beltID = SpawnBelt.GetComponent<BeltInformation>().OrginalPosID;
        this.DishObjs[beltID].SetActive(true);
        this.SusiImage[beltID].sprite = this.LastCashSprite;
        this.IsSpawnLastCashObj = true;
    }

    /// <summary>
    /// Spawn check for levels whose dishes are scripted by NowLevelParam.LevelSettnig. Each entry
    /// gives one dish's challenge Type and ClickCount, plus the Interval of wrapped belts before
    /// the next dish. It is called for every wrapped belt, after PassDishCount has been
    /// incremented.
    /// </summary>
    public void CheckSpawnLevelSusi(GameObject SpawnBelt)
    {
        // Tutorial stop. On the third wrap after the first dish (PassDishCount back at 2 after its
        // reset to -1), the hint is placed on the first dish's belt. The belt then halts until
        // ClickBeltSusi takes that dish and clears RecordTeachObj.
        if (this.NowLevelParam.LevelName == "Teach" && this.NowSpawnDishCount == 1 && this.PassDishCount == 2 && this.RecordTeachObj != null)
        {
            // Parenting the hint to the belt makes it ride along with the dish; the position given
            // is relative to that belt.
            this.TeachClickObj.transform.parent = this.RecordTeachObj.transform;
            this.TeachClickObj.transform.localPosition = new Vector3(45.56f, 98.3f, 0f);
            this.TeachClickObj.SetActive(true);
            this.IsStartMove = false;
        }
        if (this.PassDishCount == this.StartDishCount)
        {
            // Once every entry has spawned, each wrap counts toward the final dish instead.
            // PassLastCount rises once per wrapped belt in either branch, and the final dish
            // appears when the count passes the last entry's LastCashCount. With LastCashCount 3,
            // the fourth belt to wrap after the last scripted dish carries it.
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                if (!this.IsSpawnLastCashObj)
                {
                    this.PassLastCount++;
                    if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count && this.PassLastCount > this.NowLevelParam.LevelSettnig[this.NowLevelParam.LevelSettnig.Count - 1].LastCashCount)
                    {
                        this.SpawnLastCashObj(SpawnBelt);
                    }
                    Debug.Log("Game Finish");
                }
                return;
            }
            // ImageID is drawn from the whole sprite list here, so the Special sprites appended
            // last can appear.
            int beltID = SpawnBelt.GetComponent<BeltInformation>().OrginalPosID;
            this.DishObjs[beltID].SetActive(true);
            int imageID = UnityEngine.Random.Range(0, this.LevelSettingComponent.AllFoodImage.Count);
            this.SusiImage[beltID].sprite = this.LevelSettingComponent.AllFoodImage[imageID];
            SpawnBelt.GetComponent<BeltInformation>().ImageID = imageID;
            SpawnBelt.GetComponent<BeltInformation>().ClickType = this.NowLevelParam.LevelSettnig[this.NowSpawnDishCount].Type;
            int type = this.NowLevelParam.LevelSettnig[this.NowSpawnDishCount].Type;
            // LessDiskPercent trims the required taps by its share, rounded up, and never leaves
            // fewer than 1. ClickCount 10 at 0.25 gives 10 - ceil(2.5) = 7; at 1.0 it gives 0,
            // which is raised to 1.
            if (this.LessDiskPercent != 0f)
            {
                int clickCount = this.NowLevelParam.LevelSettnig[this.NowSpawnDishCount].ClickCount;
                float lessCount = (float)clickCount * this.LessDiskPercent;
                int clickTime = clickCount - (int)Mathf.Ceil(lessCount);
                if (clickTime <= 0)
                {
                    clickTime = 1;
                }
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = clickTime;
            }
            else
            {
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = this.NowLevelParam.LevelSettnig[this.NowSpawnDishCount].ClickCount;
            }
            // The tint shows the challenge: type 0 white, 1 red, 2 yellow. Any other type keeps
            // the tint the belt already had.
            if (type == 0)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            }
            else if (type == 1)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            else if (type == 2)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
            }
            // Resetting to -1 makes the next gap count from the following wrap.
            this.PassDishCount = -1;
            this.NowSpawnDishCount++;
            // The tutorial's first scripted dish is remembered for the hint placed above.
            if (this.NowLevelParam.LevelName == "Teach" && this.NowSpawnDishCount == 1)
            {
                this.RecordTeachObj = SpawnBelt;
            }
            // After the last entry, StartDishCount is left as it was; from then on only the
            // final-dish counting matters.
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                Debug.Log("Game Finish");
                return;
            }
            this.StartDishCount = this.NowLevelParam.LevelSettnig[this.NowSpawnDishCount].Interval;
            return;
        }
        else
        {
            // Before every entry has spawned, a belt that wraps off the gap is given ClickTime 0,
            // so ClickBeltSusi ignores a tap on it.
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                if (!this.IsSpawnLastCashObj)
                {
                    this.PassLastCount++;
                    if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count && this.PassLastCount > this.NowLevelParam.LevelSettnig[this.NowLevelParam.LevelSettnig.Count - 1].LastCashCount)
                    {
                        this.SpawnLastCashObj(SpawnBelt);
                    }
                }
                return;
            }
            SpawnBelt.GetComponent<BeltInformation>().ClickTime = 0;
            return;
        }
    }

    /// <summary>
    /// Spawn check for levels without scripted content. The number of dishes before the final one
    /// is still LevelSettnig.Count, and the final-dish countdown still uses the last entry's
    /// LastCashCount. Each dish's type, tap count and following gap are random instead, and
    /// SpawnLevel picks the ranges; ChangeSlotInfoAndResetPos passes 0.
    /// </summary>
    public void CheckSpawnLevelSusiForRandom(GameObject SpawnBelt, int SpawnLevel = 0)
    {
        if (this.PassDishCount == this.StartDishCount)
        {
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                if (!this.IsSpawnLastCashObj)
                {
                    this.PassLastCount++;
                    if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count && this.PassLastCount > this.NowLevelParam.LevelSettnig[this.NowLevelParam.LevelSettnig.Count - 1].LastCashCount)
                    {
                        this.SpawnLastCashObj(SpawnBelt);
                    }
                    Debug.Log("Game Finish");
                }
                return;
            }
            int beltID = SpawnBelt.GetComponent<BeltInformation>().OrginalPosID;
            this.DishObjs[beltID].SetActive(true);
            // The upper bound Count - 1 is exclusive, so the last sprite in AllFoodImage is never
            // picked here.
            int imageID = UnityEngine.Random.Range(0, this.LevelSettingComponent.AllFoodImage.Count - 1);
            this.SusiImage[beltID].sprite = this.LevelSettingComponent.AllFoodImage[imageID];
            // Random.Range with int bounds excludes the maximum, so this yields 0, 1 or 2 with
            // equal odds.
            int clickType = UnityEngine.Random.Range(0, 3);
            // Required taps before the LessDiskPercent trim: type 1 takes 20-49 at level 0 and
            // 30-109 at level 1, and any other level keeps 5. Type 0 takes 3-9 and type 2 takes
            // 3-14.
            int clickTime = 5;
            if (clickType == 1)
            {
                if (SpawnLevel == 0)
                {
                    clickTime = UnityEngine.Random.Range(20, 50);
                }
                else if (SpawnLevel == 1)
                {
                    clickTime = UnityEngine.Random.Range(30, 110);
                }
            }
            else if (clickType == 0)
            {
                clickTime = UnityEngine.Random.Range(3, 10);
            }
            else
            {
                clickTime = UnityEngine.Random.Range(3, 15);
            }
            SpawnBelt.GetComponent<BeltInformation>().ClickType = clickType;
            SpawnBelt.GetComponent<BeltInformation>().ImageID = imageID;
            if (this.LessDiskPercent != 0f)
            {
                float lessCount = (float)clickTime * this.LessDiskPercent;
                int trimmedClickTime = clickTime - (int)Mathf.Ceil(lessCount);
                if (trimmedClickTime <= 0)
                {
                    trimmedClickTime = 1;
                }
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = trimmedClickTime;
            }
            else
            {
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = clickTime;
            }
            if (clickType == 0)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            }
            else if (clickType == 1)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            else if (clickType == 2)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
            }
            this.PassDishCount = -1;
            this.NowSpawnDishCount++;
            this.TimeSpawn = false;
            // Gap to the next dish, in wrapped belts: at level 0 it is 4-7 for types 0 and 1 and
            // 5-8 for type 2; at other levels it is 10-14. It is stored only if entries remain.
            int startDishCount = 3;
            if (clickType == 0)
            {
                if (SpawnLevel == 0)
                {
                    startDishCount = UnityEngine.Random.Range(4, 8);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(10, 15);
                }
            }
            else if (clickType == 1)
            {
                if (SpawnLevel == 0)
                {
                    startDishCount = UnityEngine.Random.Range(4, 8);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(10, 15);
                }
            }
            else if (clickType == 2)
            {
                if (SpawnLevel == 0)
                {
                    startDishCount = UnityEngine.Random.Range(5, 9);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(10, 15);
                }
            }
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                Debug.Log("Game Finish");
                return;
            }
            this.StartDishCount = startDishCount;
            return;
        }
        else
        {
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                if (!this.IsSpawnLastCashObj)
                {
                    this.PassLastCount++;
                    if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count && this.PassLastCount > this.NowLevelParam.LevelSettnig[this.NowLevelParam.LevelSettnig.Count - 1].LastCashCount)
                    {
                        this.SpawnLastCashObj(SpawnBelt);
                    }
                    Debug.Log("Game Finish");
                }
                return;
            }
            SpawnBelt.GetComponent<BeltInformation>().ClickTime = 0;
            return;
        }
    }

    /// <summary>
    /// Spawn check for timed levels not scripted by name. ChangeSlotInfoAndResetPos calls it with
    /// TimeSpawn already set, and only on wraps where the seconds left, rounded up, are a multiple
    /// of 5. Spawns are thus paced by the clock rather than by PassDishCount.
    /// </summary>
    public void CheckSpawnLevelSusiForRandomForTimeSpawn(GameObject SpawnBelt, int SpawnLevel = 0)
    {
        if (this.TimeSpawn)
        {
            // A wrap within 1 s of the last spawn returns here. Each multiple-of-5 window lasts
            // one second of countdown (rounded up it reads 20 while 19 < time <= 20), so in
            // unpaused play a window yields at most one dish.
            if (Time.time - this.LastSpawnTime < 1f)
            {
                return;
            }
            this.TimeSpawn = false;
            // From the 10-second window on, the window's spawn becomes the final dish instead, and
            // it is made only once.
            if (Mathf.CeilToInt(this.NeedEatTime) <= 10)
            {
                if (!this.IsSpawnLastCashObj)
                {
                    this.PassLastCount++;
                    this.SpawnLastCashObj(SpawnBelt);
                    Debug.Log("Game Finish");
                }
                return;
            }
            int beltID = SpawnBelt.GetComponent<BeltInformation>().OrginalPosID;
            this.DishObjs[beltID].SetActive(true);
            int imageID = UnityEngine.Random.Range(0, this.LevelSettingComponent.AllFoodImage.Count - 1);
            this.LastSpawnTime = Time.time;
            this.SusiImage[beltID].sprite = this.LevelSettingComponent.AllFoodImage[imageID];
            int clickType = UnityEngine.Random.Range(0, 3);
            int clickTime = 5;
            // Taps by level, where 1 is passed for six named timed levels and 2 for the UFO one.
            // Type 1 takes 30-49, 40-80 or 30-119; type 0 takes 3-6, 5-9 or 8-11; other types take
            // 3-9, 7-14 or 10-19.
            if (clickType == 1)
            {
                if (SpawnLevel == 0)
                {
                    clickTime = UnityEngine.Random.Range(30, 50);
                }
                else if (SpawnLevel == 1)
                {
                    clickTime = UnityEngine.Random.Range(40, 81);
                }
                else
                {
                    clickTime = UnityEngine.Random.Range(30, 120);
                }
            }
            else if (clickType == 0)
            {
                if (SpawnLevel == 0)
                {
                    clickTime = UnityEngine.Random.Range(3, 7);
                }
                else if (SpawnLevel == 1)
                {
                    clickTime = UnityEngine.Random.Range(5, 10);
                }
                else
                {
                    clickTime = UnityEngine.Random.Range(8, 12);
                }
            }
            else if (SpawnLevel == 0)
            {
                clickTime = UnityEngine.Random.Range(3, 10);
            }
            else if (SpawnLevel == 1)
            {
                clickTime = UnityEngine.Random.Range(7, 15);
            }
            else
            {
                clickTime = UnityEngine.Random.Range(10, 20);
            }
            SpawnBelt.GetComponent<BeltInformation>().ClickType = clickType;
            SpawnBelt.GetComponent<BeltInformation>().ImageID = imageID;
            if (this.LessDiskPercent != 0f)
            {
                float lessCount = (float)clickTime * this.LessDiskPercent;
                int trimmedClickTime = clickTime - (int)Mathf.Ceil(lessCount);
                if (trimmedClickTime <= 0)
                {
                    trimmedClickTime = 1;
                }
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = trimmedClickTime;
            }
            else
            {
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = clickTime;
            }
            if (clickType == 0)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            }
            else if (clickType == 1)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            else if (clickType == 2)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
            }
            this.PassDishCount = -1;
            this.NowSpawnDishCount++;
            this.TimeSpawn = false;
            int startDishCount = 3;
            if (clickType == 0)
            {
                if (SpawnLevel == 0)
                {
                    startDishCount = UnityEngine.Random.Range(4, 8);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(10, 15);
                }
            }
            else if (clickType == 1)
            {
                if (SpawnLevel == 0)
                {
                    startDishCount = UnityEngine.Random.Range(4, 8);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(10, 15);
                }
            }
            else if (clickType == 2)
            {
                if (SpawnLevel == 0)
                {
                    startDishCount = UnityEngine.Random.Range(5, 9);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(10, 15);
                }
            }
            if (this.NowSpawnDishCount >= this.NowLevelParam.LevelSettnig.Count)
            {
                Debug.Log("Game Finish");
                return;
            }
            this.StartDishCount = startDishCount;
            return;
        }
        else
        {
            if (Mathf.CeilToInt(this.NeedEatTime) <= 10)
            {
                if (!this.IsSpawnLastCashObj)
                {
                    this.PassLastCount++;
                    this.SpawnLastCashObj(SpawnBelt);
                    Debug.Log("Game Finish");
                }
                return;
            }
            SpawnBelt.GetComponent<BeltInformation>().ClickTime = 0;
            return;
        }
    }

    /// <summary>
    /// Endless-mode spawn check, with no entry list, no final dish and no end other than losing. A
    /// dish appears when PassDishCount reaches StartDishCount, with a random type and tap count:
    /// type 1 takes 10-99, type 0 takes 3-9 and type 2 takes 3-14.
    /// </summary>
    public void CheckSpawnLevelSusiForInfinity(GameObject SpawnBelt)
    {
        if (this.PassDishCount == this.StartDishCount)
        {
            int beltID = SpawnBelt.GetComponent<BeltInformation>().OrginalPosID;
            this.DishObjs[beltID].SetActive(true);
            int imageID = UnityEngine.Random.Range(0, this.LevelSettingComponent.AllFoodImage.Count - 1);
            this.SusiImage[beltID].sprite = this.LevelSettingComponent.AllFoodImage[imageID];
            int clickType = UnityEngine.Random.Range(0, 3);
            int clickTime = 5;
            if (clickType == 1)
            {
                clickTime = UnityEngine.Random.Range(10, 100);
            }
            else if (clickType == 0)
            {
                clickTime = UnityEngine.Random.Range(3, 10);
            }
            else
            {
                clickTime = UnityEngine.Random.Range(3, 15);
            }
            SpawnBelt.GetComponent<BeltInformation>().ClickType = clickType;
            SpawnBelt.GetComponent<BeltInformation>().ImageID = imageID;
            if (this.LessDiskPercent != 0f)
            {
                float lessCount = (float)clickTime * this.LessDiskPercent;
                int trimmedClickTime = clickTime - (int)Mathf.Ceil(lessCount);
                if (trimmedClickTime <= 0)
                {
                    trimmedClickTime = 1;
                }
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = trimmedClickTime;
            }
            else
            {
                SpawnBelt.GetComponent<BeltInformation>().ClickTime = clickTime;
            }
            if (clickType == 0)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            }
            else if (clickType == 1)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            else if (clickType == 2)
            {
                SpawnBelt.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
            }
            this.PassDishCount = -1;
            this.NowSpawnDishCount++;
            // The next gap grows with the drawn, untrimmed taps. Type 0 over 6 taps waits 25-29
            // wraps, otherwise 18-24; type 1 over 40 waits 25-34, otherwise 15-19; type 2 over 10
            // waits 35-39, otherwise 18-24. A type 1 dish of 55 taps is thus followed by 25-34
            // empty belts.
            int startDishCount = 3;
            if (clickType == 0)
            {
                if (clickTime > 6)
                {
                    startDishCount = UnityEngine.Random.Range(25, 30);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(18, 25);
                }
            }
            else if (clickType == 1)
            {
                if (clickTime > 40)
                {
                    startDishCount = UnityEngine.Random.Range(25, 35);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(15, 20);
                }
            }
            else if (clickType == 2)
            {
                if (clickTime > 10)
                {
                    startDishCount = UnityEngine.Random.Range(35, 40);
                }
                else
                {
                    startDishCount = UnityEngine.Random.Range(18, 25);
                }
            }
            this.StartDishCount = startDishCount;
            return;
        }
        else
        {
            // Every belt between dishes gets ClickTime 0, so ClickBeltSusi ignores a tap on it.
            SpawnBelt.GetComponent<BeltInformation>().ClickTime = 0;
            return;
        }
    }

    /// <summary>
    /// Recycles a belt that passed EndPosObj. It moves the belt to StartPosObj, counts the wrap in
    /// PassDishCount and hands the belt to the spawn check for the current mode. Update calls it
    /// only after hiding the dish.
    /// </summary>
    public void ChangeSlotInfoAndResetPos(int BeltID, GameObject ReadyChangeObj)
    {
        int nowIndex = ReadyChangeObj.GetComponent<BeltInformation>().NowIndex;
        // NowIndex counts down and wraps: with 8 saved positions, index 0 becomes 7.
        nowIndex--;
        if (nowIndex < 0)
        {
            nowIndex = this.OrginlBeltPos.Count - 1;
        }
        ReadyChangeObj.GetComponent<BeltInformation>().NowIndex = nowIndex;
        this.TipObjs[BeltID].SetActive(false);
        ReadyChangeObj.transform.localPosition = this.StartPosObj.transform.localPosition;
        ReadyChangeObj.transform.SetParent(ReadyChangeObj.transform.parent);
        // Making it the last sibling draws the returning belt above the others.
        ReadyChangeObj.transform.SetAsLastSibling();
        this.PassDishCount++;
        // The order of checks decides the mode. Endless comes first, then the three scripted level
        // names even when the level is timed, then timed levels; everything else uses the random
        // check at level 0.
        if (this.NowLevelParam.GameType == -1)
        {
            this.CheckSpawnLevelSusiForInfinity(ReadyChangeObj);
            return;
        }
        if (this.NowLevelParam.LevelName == "Teach" || this.NowLevelParam.LevelName == "Level2" || this.NowLevelParam.LevelName == "USA_0")
        {
            this.CheckSpawnLevelSusi(ReadyChangeObj);
            return;
        }
        if (this.NowLevelParam.GameType == 1)
        {
            // Timed levels spawn only on wraps while the rounded-up seconds left are a multiple of
            // 5. At 14.3 s this is 15 and qualifies; at 13.9 s it is 14 and no spawn check runs.
            int secondsLeft = Mathf.CeilToInt(this.NeedEatTime);
            if (secondsLeft % 5 == 0)
            {
                this.TimeSpawn = true;
                if (this.NowLevelParam.LevelName == "Iltia_Time" || this.NowLevelParam.LevelName == "India_Time" || this.NowLevelParam.LevelName == "Tokyo_Time" || this.NowLevelParam.LevelName == "BluesLee_Time" || this.NowLevelParam.LevelName == "Casino_Time" || this.NowLevelParam.LevelName == "Toielt_Time")
                {
                    this.CheckSpawnLevelSusiForRandomForTimeSpawn(ReadyChangeObj, 1);
                    return;
                }
                if (this.NowLevelParam.LevelName == "UFO_Time")
                {
                    this.CheckSpawnLevelSusiForRandomForTimeSpawn(ReadyChangeObj, 2);
                    return;
                }
                this.CheckSpawnLevelSusiForRandomForTimeSpawn(ReadyChangeObj, 0);
                return;
            }
        }
        else
        {
            this.CheckSpawnLevelSusiForRandom(ReadyChangeObj, 0);
        }
    }

    /// <summary>
    /// Closes the type 0 tutorial. ClickBeltSusi hid the scroll control's moving item and stopped
    /// the belt when it showed the tutorial; this undoes both and ends that tutorial for the round.
    /// </summary>
    public void Teach_Type_0_Over()
    {
        this.Teach_Type_0.SetActive(false);
        this.ClickScrollControlComponent.MoveItem.GetComponent<Image>().enabled = true;
        this.IsStartMove = true;
        this.IsTeachType0Mode = false;
    }

    /// <summary>
    /// Closes the type 2 tutorial. The tap count that ClickBeltSusi held back in RecordClickTime is
    /// passed on only now; then the belt moves again and this tutorial won't show again this round.
    /// </summary>
    public void Teach_Type_2_Over()
    {
        this.Teach_Type_2.SetActive(false);
        this.ControlGameType2Component.SetSpawnCount(this.RecordClickTime);
        this.IsStartMove = true;
        this.IsTeachType1Mode = false;
    }

    /// <summary>
    /// Closes the drink tutorial, which a finished challenge opened while thirst was full, and
    /// restarts the belt.
    /// </summary>
    public void Teach_Drink()
    {
        this.Teach_DrinkObj.SetActive(false);
        this.IsTeachDrink = false;
        this.IsStartMove = true;
    }

    /// <summary>
    /// Starts the challenge for a tapped belt dish. Taps are ignored while another challenge runs,
    /// while the thirst panel or the type 0 panel is up, or when the belt's ClickTime is 0 (an
    /// empty belt or a dish already taken). The last line zeroes ClickTime so the same dish can't
    /// be started twice.
    /// </summary>
    public void ClickBeltSusi(GameObject obj)
    {
        if (!this.IsCanClickSusi)
        {
            return;
        }
        if (this.TeaControlComponent.ThirstObj.activeInHierarchy)
        {
            return;
        }
        if (this.ClickScrollAreaObj.activeInHierarchy)
        {
            return;
        }
        if (obj.GetComponent<BeltInformation>().ClickTime == 0)
        {
            return;
        }
        // In the tutorial, the first tap that gets this far removes the hint and restarts the belt
        // that CheckSpawnLevelSusi stopped.
        if (this.NowLevelParam.LevelName == "Teach" && this.RecordTeachObj != null)
        {
            this.RecordTeachObj = null;
            this.TeachClickObj.SetActive(false);
            this.IsStartMove = true;
        }
        int clickType = obj.GetComponent<BeltInformation>().ClickType;
        this.TipObjs[obj.GetComponent<BeltInformation>().OrginalPosID].SetActive(false);
        // ClickType is kept for ClickBigSusi and LastClickSusiTime, which branch on it until the
        // challenge closes.
        this.ClickType = clickType;
        SoundManager.instance.PlayPass(3);
        // Type 0 opens the scroll panel with a tap counter such as 0 / 7. Hiding child 0 hides the
        // dish, so Update won't charge a life when this belt reaches the end.
        if (clickType == 0)
        {
            int clickTime = obj.GetComponent<BeltInformation>().ClickTime;
            int index = obj.GetComponent<BeltInformation>().ImageID;
            this.ClickScrollControlComponent.FoodImage.sprite = this.LevelSettingComponent.AllFoodImage[index];
            this.ClickScrollControlComponent.ClickControlObj.SetActive(true);
            this.ClickScrollAreaObj.SetActive(true);
            this.NeedClickTime = clickTime;
            this.NowClickTime = 0;
            this.IsCanClickSusi = false;
            this.ClickValue.text = this.NowClickTime + " / " + this.NeedClickTime;
            obj.transform.GetChild(0).gameObject.SetActive(false);
            // In the type 0 tutorial, the moving item is hidden and the belt stopped until
            // Teach_Type_0_Over.
            if (this.IsTeachType0Mode)
            {
                this.ClickScrollControlComponent.MoveItem.GetComponent<Image>().enabled = false;
                this.Teach_Type_0.SetActive(true);
                this.IsStartMove = false;
            }
        }
        else if (clickType == 2)
        {
            // Type 2 hands the challenge to ControlGameType2, which ends it through
            // TaiCoEatFinish; NowClickTime and the counter text are not used for it.
            SoundManager.instance.SetBgAudio2(15);
            obj.transform.GetChild(0).gameObject.SetActive(false);
            int clickTime = obj.GetComponent<BeltInformation>().ClickTime;
            int index = obj.GetComponent<BeltInformation>().ImageID;
            this.ControlGameType2Component.ChangeAllImage(this.LevelSettingComponent.AllFoodImage[index]);
            this.ControlGameType2Component.Type2Obj.SetActive(true);
            this.ControlGameType2Component.SetStatusOrginal();
            this.ClickScrollAreaObjType2.SetActive(true);
            this.IsCanClickSusi = false;
            this.ClickValue.text = string.Empty;
            this.NowClickTime = 0;
            // In the type 2 tutorial, the tap count waits in RecordClickTime for
            // Teach_Type_2_Over.
            if (this.IsTeachType1Mode)
            {
                this.RecordClickTime = clickTime;
                this.Teach_Type_2.SetActive(true);
                this.IsStartMove = false;
            }
            else
            {
                this.ControlGameType2Component.SetSpawnCount(clickTime);
            }
        }
        else if (clickType == -1)
        {
            // The final dish: EatLast makes ClickBigSusi ignore taps, and EatLastCash runs the win
            // sequence.
            obj.transform.GetChild(1).gameObject.SetActive(false);
            this.BigSuiImage.sprite = this.LastCashSprite;
            this.BigSuiImage.enabled = true;
            this.ClickValue.text = string.Empty;
            this.NowClickTime = 0;
            this.IsCanClickSusi = false;
            obj.transform.GetChild(0).gameObject.SetActive(false);
            this.EatLast = true;
            base.StartCoroutine(this.EatLastCash());
        }
        else
        {
            // Any other type (1 from the spawn checks) is a rapid-tap challenge, shown in
            // BigSuiImage with the combo and crazy-tap visuals on.
            SoundManager.instance.SetBgAudio2(14);
            int clickTime = obj.GetComponent<BeltInformation>().ClickTime;
            int index = obj.GetComponent<BeltInformation>().ImageID;
            obj.transform.GetChild(1).gameObject.SetActive(false);
            this.BigSuiImage.sprite = this.LevelSettingComponent.AllFoodImage[index];
            this.BigSuiImage.enabled = true;
            this.NeedClickTime = clickTime;
            this.NowClickTime = 0;
            this.IsCanClickSusi = false;
            this.ClickValue.text = this.NowClickTime + " / " + this.NeedClickTime;
            obj.transform.GetChild(0).gameObject.SetActive(false);
            this.ComboClickObj.SetActive(true);
            this.IsHitConnect = true;
            this.CrazyClickObj.SetActive(true);
        }
        obj.GetComponent<BeltInformation>().ClickTime = 0;
    }

    /// <summary>
    /// Adds points, or subtracts them for a negative value, never going below 0. It shows the total
    /// with group separators: 12345 becomes 12,345 under an English culture.
    /// </summary>
    public void AddScore(int AddScoreValue)
    {
        this.NowScore += AddScoreValue;
        if (this.NowScore < 0)
        {
            this.NowScore = 0;
        }
        this.NowScoreText.text = this.NowScore.ToString("#,##0");
    }

    public void ClickBigSusi()
    {
        // Handles one tap on the open challenge. IsCanClickSusi is true when no challenge is open,
        // so taps then do nothing; nor do taps once the open challenge has all its taps.
        if (this.EatLast)
        {
            // EatLast is set when the final dish is taken, so taps are dropped throughout the win
            // sequence.
            return;
        }
        // Type 2 is exempt from the count test because its taps go to ControlGameType2 and
        // TaiCoEatFinish ends it.
        if (this.IsCanClickSusi || (this.ClickType != 2 && this.NowClickTime >= this.NeedClickTime))
        {
            return;
        }
        // Type 0 and type 1 taps count toward NeedClickTime, and so does any other type. Type 2
        // taps only ask ControlGameType2 whether an item was hit.
        if (this.ClickType == 0)
        {
            this.ClickScrollControlComponent.OnClickEat();
            this.NowClickTime++;
        }
        else if (this.ClickType == 1)
        {
            this.ClickScrollControlComponent.CheckCombo(true);
            SoundManager.instance.PlayGo(12);
            this.NowClickTime++;
        }
        else if (this.ClickType == 2)
        {
            this.ControlGameType2Component.CheckIsClickItem();
        }
        else
        {
            this.NowClickTime++;
            SoundManager.instance.PlayGo(11);
        }
        // Every tap adds thirst, at half rate for type 1. With the default ThirstValue of 2, a
        // type 1 tap passes 1 to AddThirstValue and other types pass 2.
        if (this.ClickType == 1)
        {
            this.TeaControlComponent.AddThirstValue(this.ThirstValue / 2f);
        }
        else
        {
            this.TeaControlComponent.AddThirstValue(this.ThirstValue);
        }
        if (this.ClickType == 0)
        {
            this.ClickValue.text = this.NowClickTime + " / " + this.NeedClickTime;
        }
        else if (this.ClickType == 1)
        {
            // Each rapid tap scores ScoreTyoe_4_CrazyClickScore (5 by default). It also counts
            // toward the crazy-tap total, which the end tally adds to the perfect count.
            this.AddScore(this.ScoreTyoe_4_CrazyClickScore);
            this.ClickTyoe_4_CrazyClickTime++;
            this.ClickValue.text = this.NowClickTime + " / " + this.NeedClickTime;
        }
        // Completion. The second music track stops, and thirst of 100 or more opens the thirst
        // panel, which blocks new belt taps in ClickBeltSusi. Thirst is checked only here, not on
        // each tap, and in the drink tutorial the belt also stops until Teach_Drink.
        if (this.ClickType != 2 && this.NowClickTime >= this.NeedClickTime)
        {
            SoundManager.instance.PlayGo(35);
            SoundManager.instance.SetBg2Stop();
            if (this.TeaControlComponent.NowThirstValue >= 100f)
            {
                if (this.IsTeachDrink)
                {
                    this.Teach_DrinkObj.SetActive(true);
                    this.IsStartMove = false;
                }
                this.TeaControlComponent.SetDrinkOrginal();
                this.TeaControlComponent.ThirstObj.SetActive(true);
            }
            this.BigSuiImage.enabled = false;
            // After 0.45 s, LastClickSusiTime closes the type 0 panel, updates the dish counter
            // and reopens belt taps.
            base.StartCoroutine(this.LastClickSusiTime());
            if (this.ClickType == 1)
            {
                this.ComboClickObj.SetActive(false);
                this.CrazyClickObj.SetActive(false);
            }
            if (this.ClickType == 0)
            {
                // Reopens at once; the type 0 panel still refuses belt taps until LastClickSusiTime
                // closes it. The other types reopen belt taps only when LastClickSusiTime finishes.
                this.IsCanClickSusi = true;
            }
        }
    }

    /// <summary>
    /// Completion for type 2, the counterpart of ClickBigSusi's completion block. The type 2 panel
    /// closes at once, the same thirst check runs, and LastClickSusiTime reopens belt taps.
    /// </summary>
    public void TaiCoEatFinish()
    {
        SoundManager.instance.PlayGo(35);
        this.ControlGameType2Component.Type2Obj.SetActive(false);
        this.ControlGameType2Component.SetStatusOrginal();
        this.ClickScrollAreaObjType2.SetActive(false);
        if (this.TeaControlComponent.NowThirstValue >= 100f)
        {
            if (this.IsTeachDrink)
            {
                this.Teach_DrinkObj.SetActive(true);
                this.IsStartMove = false;
            }
            this.TeaControlComponent.SetDrinkOrginal();
            this.TeaControlComponent.ThirstObj.SetActive(true);
        }
        this.BigSuiImage.enabled = false;
        base.StartCoroutine(this.LastClickSusiTime());
    }

    /// <summary>
    /// Saves the round's score as the high score if it beats the stored one, and shows the higher
    /// of the two on the main UI. The score and the max combo are sent to FDGameServiceomponent
    /// either way.
    /// </summary>
    public void UpdateScore()
    {
        int highScore = this.PlayerDataComponent.MainData.HighScore;
        // Noted before the high score is raised, for the new-record mark at the end of the tally.
        this.IsNewHighScore = this.NowScore > highScore;
        if (this.NowScore > highScore)
        {
            this.PlayerDataComponent.MainData.HighScore = this.NowScore;
            this.MainControlComponent.UpInfo_ScoreText.text = this.NowScore.ToString("#,##0");
        }
        else
        {
            this.MainControlComponent.UpInfo_ScoreText.text = highScore.ToString("#,##0");
        }
        this.FDGameServiceomponent.UpdateHighScore(this.NowScore);
        this.FDGameServiceomponent.UpdateComboHit(this.MaxComboTime);
    }

    /// <summary>
    /// Starts the end tally. Each count-up coroutine starts the next when it finishes, in this
    /// order: perfect, good, bad, miss, max combo, total score, money.
    /// </summary>
    public void ShowEndComputerUI()
    {
        SoundManager.instance.SetBgAudioByResources("End");
        this.EndComputerObj.SetActive(true);
        base.StartCoroutine(this.PlayPerfactHitCount());
    }

    /// <summary>
    /// Each count-up shows 20 steps of total / 20 (integer division), each at least a frame apart,
    /// then snaps to the exact total. For 47 it shows 2, 4 … 40 and then 47; any total under 20
    /// shows 0 twenty times before its value.
    /// </summary>
    private IEnumerator PlayPerfactHitCount()
    {
        yield return new WaitForSeconds(1f);
        // Perfect taps and crazy taps are shown together as one number.
        int TotalPerfaceTime = (int)this.ClickTyoe_0_PerfactTime + (int)this.ClickTyoe_4_CrazyClickTime;
        int delta = TotalPerfaceTime / 20;
        int result = 0;
        SoundManager.instance.PlayGo(29);
        for (int i = 0; i < 20; i++)
        {
            result += delta;
            this.New_PerfaceClick_Text.text = result.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        result = TotalPerfaceTime;
        this.New_PerfaceClick_Text.text = result.ToString();
        base.StopCoroutine(this.PlayPerfactHitCount());
        yield return new WaitForSeconds(0.1f);
        base.StartCoroutine(this.PlayGoodHitCount());
        yield return null;
    }

    private IEnumerator PlayGoodHitCount()
    {
        int delta = (int)this.ClickTyoe_1_GoodTime / 20;
        int result = 0;
        SoundManager.instance.PlayGo(29);
        for (int i = 0; i < 20; i++)
        {
            result += delta;
            this.New_GoodClick_Text.text = result.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        result = this.ClickTyoe_1_GoodTime;
        this.New_GoodClick_Text.text = result.ToString();
        base.StopCoroutine(this.PlayGoodHitCount());
        yield return new WaitForSeconds(0.1f);
        base.StartCoroutine(this.PlayBadHitCount());
        yield return null;
    }

    private IEnumerator PlayBadHitCount()
    {
        int delta = (int)this.ClickTyoe_2_BadTime / 20;
        int result = 0;
        SoundManager.instance.PlayGo(29);
        for (int i = 0; i < 20; i++)
        {
            result += delta;
            this.New_BadClick_Text.text = result.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        result = this.ClickTyoe_2_BadTime;
        this.New_BadClick_Text.text = result.ToString();
        base.StopCoroutine(this.PlayBadHitCount());
        yield return new WaitForSeconds(0.1f);
        base.StartCoroutine(this.PlayMissHitCount());
        yield return null;
    }

    private IEnumerator PlayMissHitCount()
    {
        int delta = (int)this.ClickTyoe_3_MissTime / 20;
        int result = 0;
        SoundManager.instance.PlayGo(29);
        for (int i = 0; i < 20; i++)
        {
            result += delta;
            this.New_MissClick_Text.text = result.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        result = this.ClickTyoe_3_MissTime;
        this.New_MissClick_Text.text = result.ToString();
        base.StopCoroutine(this.PlayMissHitCount());
        yield return new WaitForSeconds(0.1f);
        base.StartCoroutine(this.PlayMaxComboCount());
        yield return null;
    }

    private IEnumerator PlayMaxComboCount()
    {
        int delta = (int)this.MaxComboTime / 20;
        int result = 0;
        SoundManager.instance.PlayGo(29);
        for (int i = 0; i < 20; i++)
        {
            result += delta;
            this.New_MaxClick_Text.text = result.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        result = this.MaxComboTime;
        this.New_MaxClick_Text.text = result.ToString();
        base.StopCoroutine(this.PlayMissHitCount());
        yield return new WaitForSeconds(0.1f);
        base.StartCoroutine(this.PlayTotalScoreCount());
        yield return null;
    }

    /// <summary>
    /// Shows the score, then any nickname buff. NowAddBuff is a percent: 1000 points with a buff of
    /// 15 add 150 for 1150, counted up in steps of 7 and then snapped. The buff also sets
    /// IsSkillScoreDouble here, replacing any earlier value.
    /// </summary>
    private IEnumerator PlayTotalScoreCount()
    {
        int TotalScore = this.NowScore;
        int delta = TotalScore / 20;
        int result = 0;
        SoundManager.instance.PlayGo(29);
        for (int i = 0; i < 20; i++)
        {
            result += delta;
            this.TotalScoreText.text = result.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        result = TotalScore;
        this.TotalScoreText.text = result.ToString();
        if (this.PlayerDataComponent.NickNameData.NowAddBuff > 0)
        {
            this.IsSkillScoreDouble = true;
        }
        else
        {
            this.IsSkillScoreDouble = false;
        }
        // With a buff, endless mode sends the boosted score to the unlimited-challenge board and
        // earns no experience. Other modes earn experience equal to the score before the buff and
        // save the boosted score through UpdateScore.
        if (this.IsSkillScoreDouble)
        {
            this.AddScorePercentText.text = "+" + this.PlayerDataComponent.NickNameData.NowAddBuff + "%";
            this.AddScoreObj.SetActive(true);
            yield return new WaitForSeconds(1f);
            float AddPercent = (float)this.PlayerDataComponent.NickNameData.NowAddBuff / 100f;
            this.End_AddScoreAnimText.text = "+" + (int)((float)TotalScore * AddPercent);
            this.End_AddScoreAnimObj.SetActive(true);
            yield return new WaitForSeconds(1.2f);
            int FinalScore = TotalScore + (int)((float)TotalScore * AddPercent);
            delta = (FinalScore - TotalScore) / 20;
            result = TotalScore;
            SoundManager.instance.PlayGo(29);
            for (int i = 0; i < 20; i++)
            {
                result += delta;
                this.TotalScoreText.text = result.ToString();
                yield return new WaitForSeconds(0.01f);
            }
            result = FinalScore;
            this.FinalTotalScore = FinalScore;
            this.TotalScoreText.text = result.ToString();
            this.NowScore = this.FinalTotalScore;
            if (this.NowLevelParam.GameType == -1)
            {
                this.BackupExp = 0;
                this.FDGameServiceomponent.UpdateUnlimitedChallenge(this.NowScore);
            }
            else
            {
                this.BackupExp = TotalScore;
                this.UpdateScore();
            }
        }
        else
        {
            // Without a buff, UpdateScore runs in every mode, and experience equals the score
            // except in endless mode.
            if (this.NowLevelParam.GameType != -1)
            {
                this.BackupExp = TotalScore;
            }
            else
            {
                this.BackupExp = 0;
            }
            this.FinalTotalScore = TotalScore;
            this.NowScore = this.FinalTotalScore;
            this.UpdateScore();
        }
        base.StopCoroutine(this.PlayTotalScoreCount());
        yield return new WaitForSeconds(0.3f);
        // PlayMoneyGet reads IsNewHighScore, which UpdateScore has just set for every non-endless
        // round.
        base.StartCoroutine(this.PlayMoneyGet());
        yield return null;
    }

    /// <summary>
    /// Pays out and shows the verdict. Endless rounds never count as a win and show "----", and a
    /// lost round shows 0 with the failure stamp. A won round counts up the level's WinMoney, adds
    /// SkillMoneyDoubleNumber percent when IsSkillMoneyDouble is set (200 at 10 percent becomes
    /// 220), credits a positive total to the player's money and shows the success stamp.
    /// </summary>
    private IEnumerator PlayMoneyGet()
    {
        if (this.NowLevelParam.GameType == -1)
        {
            this.IsWin = false;
        }
        if (this.IsWin)
        {
            int TotalMoney = 0;
            if (this.NowLevelParam != null)
            {
                TotalMoney = this.NowLevelParam.WinMoney;
            }
            int delta = TotalMoney / 20;
            int result = 0;
            SoundManager.instance.PlayGo(29);
            for (int i = 0; i < 20; i++)
            {
                result += delta;
                this.TotalMoneyText.text = result.ToString();
                yield return new WaitForSeconds(0.01f);
            }
            result = TotalMoney;
            this.TotalMoneyText.text = result.ToString();
            if (this.IsSkillMoneyDouble)
            {
                this.AddMoneyPercentText.text = "+" + this.SkillMoneyDoubleNumber + "%";
                this.AddMoneyObj.SetActive(true);
                yield return new WaitForSeconds(1f);
                float AddPercent = (float)this.SkillMoneyDoubleNumber / 100f;
                this.End_AddMoneyAnimText.text = "+" + (int)((float)TotalMoney * AddPercent);
                this.End_AddMoneyAnimObj.SetActive(true);
                yield return new WaitForSeconds(1.2f);
                int FinalMoney = TotalMoney + (int)((float)TotalMoney * AddPercent);
                delta = (FinalMoney - TotalMoney) / 20;
                result = TotalMoney;
                SoundManager.instance.PlayGo(29);
                for (int i = 0; i < 20; i++)
                {
                    result += delta;
                    this.TotalMoneyText.text = result.ToString();
                    yield return new WaitForSeconds(0.01f);
                }
                result = FinalMoney;
                TotalMoney = FinalMoney;
                this.TotalMoneyText.text = result.ToString();
            }
            if (TotalMoney > 0)
            {
                this.PlayerDataComponent.MainData.PlayerMoney += TotalMoney;
            }
            this.PlayerDataComponent.UpdateMoneyInfo();
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.PlayGo(33);
            this.End_SuccessObj.SetActive(true);
        }
        else if (this.NowLevelParam.GameType == -1)
        {
            this.TotalMoneyText.text = "----";
        }
        else
        {
            this.TotalMoneyText.text = "0";
            SoundManager.instance.PlayGo(34);
            this.End_FailedObj.SetActive(true);
        }
        yield return new WaitForSeconds(0.1f);
        // Non-endless rounds then play the experience gain (BackupExp, the score before the buff)
        // and the new-record stamp, with half-second pauses. Enabling End_NextToMainImage is the
        // last step in every mode.
        if (this.NowLevelParam.GameType != -1)
        {
            if (this.BackupExp > 0)
            {
                this.NickNameManagerComponent.ShowEndExpUpAnimation(this.BackupExp);
                yield return new WaitForSeconds(0.5f);
            }
            if (this.IsNewHighScore)
            {
                yield return new WaitForSeconds(0.5f);
                this.End_NewScoreObj.SetActive(true);
            }
            yield return new WaitForSeconds(0.5f);
        }
        this.End_NextToMainImage.enabled = true;
        base.StopCoroutine(this.PlayMoneyGet());
        yield return null;
    }

    /// <summary>
    /// Win sequence after the final dish is tapped. IsWin is set at once, and the belt keeps
    /// running for 2 s more before it stops. Then the success movie sprites load and show, and 2 s
    /// later the next level is unlocked.
    /// </summary>
    private IEnumerator EatLastCash()
    {
        this.EatFinishObj.SetActive(true);
        this.IsWin = true;
        yield return new WaitForSeconds(2f);
        this.IsStartMove = false;
        this.LoadSuccessResourcesUI();
        this.ENDM_SuccessObj.SetActive(true);
        SoundManager.instance.PlayGo(33);
        yield return new WaitForSeconds(2f);
        SoundManager.instance.PlayGo(24);
        // Finds this level in LevelDesign by name. The next index is unlocked only if it exists
        // and is above the stored UnlockLevelId: clearing index 3 with 2 unlocked raises it to 4,
        // while replaying an older level never lowers it. Clearing the last level unlocks nothing.
        for (int i = 0; i < this.LevelSettingComponent.LevelDesign.Count; i++)
        {
            if (this.NowLevelParam.LevelName == this.LevelSettingComponent.LevelDesign[i].LevelName)
            {
                int count = this.LevelSettingComponent.LevelDesign.Count;
                int nextLevelId = i + 1;
                if (nextLevelId >= count)
                {
                    yield break;
                }
                if (this.PlayerDataComponent.LevelDesign.UnlockLevelId < nextLevelId)
                {
                    this.LevelSettingComponent.UnlockLevelID = nextLevelId;
                    this.PlayerDataComponent.LevelDesign.UnlockLevelId = nextLevelId;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Closes a finished challenge after 0.45 s. It resets and hides the type 0 panel, clears the
    /// counter text and raises the eaten count; outside endless mode it shows the remaining count
    /// (12 entries with 5 eaten shows 7). Only then are belt taps accepted again, and the final
    /// dish goes through EatLastCash instead, so it is not counted.
    /// </summary>
    private IEnumerator LastClickSusiTime()
    {
        yield return new WaitForSeconds(0.45f);
        if (this.ClickType == 0)
        {
            this.ClickScrollControlComponent.ClickControlObj.SetActive(false);
            this.ClickScrollControlComponent.SetStatusOrginal();
            this.ClickScrollAreaObj.SetActive(false);
            this.ClickScrollControlComponent.FaceImage.sprite = this.ClickScrollControlComponent.OpenMouseImage;
        }
        this.ClickValue.text = string.Empty;
        this.EatOverDishCount++;
        if (this.NowLevelParam.GameType != -1)
        {
            this.EatDishLessCountText.text = (this.NowLevelParam.LevelSettnig.Count - (int)this.EatOverDishCount).ToString();
        }
        this.IsCanClickSusi = true;
    }

    public PlayerData PlayerDataComponent;

    /// <summary>
    /// Belt slots in scene order; DishObjs, SusiImage and TipObjs are filled from it in Start and
    /// share its indices.
    /// </summary>
    public List<GameObject> BeltObjs = new List<GameObject>();

    public List<GameObject> DishObjs = new List<GameObject>();

    public List<Image> SusiImage = new List<Image>();

    public List<GameObject> TipObjs = new List<GameObject>();

    /// <summary>
    /// These objects are only hidden by ResetAllBelt; the life count is shown through
    /// LifeValueText.
    /// </summary>
    public List<GameObject> LifeObjs = new List<GameObject>();

    /// <summary>
    /// Recycle point: a belt whose local x reaches this object's local x is moved to StartPosObj,
    /// so both must share a parent space for the comparison to hold.
    /// </summary>
    public GameObject EndPosObj;

    public GameObject StartPosObj;

    public LevelSetting LevelSettingComponent;

    public Image BigSuiImage;

    public Text ClickValue;

    public GameObject EatFinishObj;

    public GameObject NoEatFinishObj;

    /// <summary>
    /// A belt passing this x shows its tip once, while it still carries a dish.
    /// </summary>
    public GameObject TipPosObj;

    public ClickScrollControl ClickScrollControlComponent;

    public MainControl MainControlComponent;

    public Text LifeValueText;

    public GameObject ComboClickObj;

    public Text NowScoreText;

    public Text EatDishLessCountText;

    /// <summary>
    /// Lives left. Update lowers it by one for each missed dish and starts the loss when it is 0 or
    /// less.
    /// </summary>
    private ObscuredInt LifeVelue = 0;

    public GameObject ClickScrollAreaObj;

    public GameObject ClickScrollAreaObjType2;

    public GameObject CDStartObj;

    public TeaControl TeaControlComponent;

    public GameObject CrazyClickObj;

    public GameObject EndComputerObj;

    public GameObject End_SuccessObj;

    public GameObject End_FailedObj;

    public GameObject End_NewScoreObj;

    public SkillManager SkillManagerComponent;

    public GameObject End_AddScoreAnimObj;

    public GameObject End_AddMoneyAnimObj;

    public Text End_AddScoreAnimText;

    public Text End_AddMoneyAnimText;

    public ControlGameType2 ControlGameType2Component;

    public NickNameManager NickNameManagerComponent;

    public Image End_NextToMainImage;

    public Text TimeText;

    public GameObject TimeObj;

    public GameObject TeachClickObj;

    public GameObject PauseBtn;

    public GameObject StartBtn;

    private bool IsPause;

    public Image BuySkill_0_Img;

    public Image BuySkill_1_Img;

    public Image BuySkill_2_Img;

    /// <summary>
    /// Set when the countdown ends; it gates only pausing.
    /// </summary>
    private bool IsCdOver;

    public GameObject BuySkillObj;

    public BuySkillToGame BuySkillToGameComponent;

    /// <summary>
    /// Start x of each belt in BeltObjs order. ResetAllBelt restores belts from it, and its count
    /// is the wrap size for NowIndex.
    /// </summary>
    private List<float> OrginlBeltPos = new List<float>();

    /// <summary>
    /// Holds the latest Resources.LoadAll batch; the sprites stay reachable through AllFoodImage.
    /// </summary>
    private Sprite[] AllAprite;

    /// <summary>
    /// Level of the current round. Update and every spawn check read it, so StartGame must run
    /// before CDOverAndStartGame.
    /// </summary>
    private Level NowLevelParam;

    public ObscuredInt NowScore = 0;

    public ObscuredInt ScoreTyoe_0_PerfactScore = 10;

    public ObscuredInt ScoreTyoe_1_GoodScore = 5;

    public ObscuredInt ScoreTyoe_2_BadScore = 1;

    public ObscuredInt ScoreTyoe_3_MissScore = 0;

    public ObscuredInt ScoreTyoe_4_CrazyClickScore = 5;

    /// <summary>
    /// End-screen tallies; of these, this class raises only the crazy-tap count.
    /// </summary>
    public ObscuredInt ClickTyoe_0_PerfactTime = 0;

    public ObscuredInt ClickTyoe_1_GoodTime = 0;

    public ObscuredInt ClickTyoe_2_BadTime = 0;

    public ObscuredInt ClickTyoe_3_MissTime = 0;

    public ObscuredInt ClickTyoe_4_CrazyClickTime = 0;

    /// <summary>
    /// Number of wrapped belts to wait before the next dish; a dish spawns when PassDishCount
    /// equals it.
    /// </summary>
    private int StartDishCount;

    /// <summary>
    /// Inspector value, in local units per second. ResetAllBelt sets it to 200 and StartGame then
    /// to the level's BeltSpeed.
    /// </summary>
    public float Speed = 10f;

    /// <summary>
    /// Wraps since the last spawn; it starts at -1 so the first wrap counts as 0.
    /// </summary>
    private int PassDishCount = -1;

    /// <summary>
    /// True when no challenge is open, so only one dish can be in play at a time.
    /// </summary>
    private bool IsCanClickSusi = true;

    /// <summary>
    /// Share of required taps removed at spawn, rounded up, always leaving at least one tap; 0
    /// turns the trim off.
    /// </summary>
    public ObscuredFloat LessDiskPercent = 0f;

    /// <summary>
    /// Seconds left in a timed round, counted down by Update.
    /// </summary>
    private ObscuredFloat NeedEatTime = 0f;

    private bool IsTeachType0Mode;

    /// <summary>
    /// Thirst added per challenge tap, half for rapid taps. Thirst of 100 or more when a challenge
    /// ends opens the thirst panel.
    /// </summary>
    public ObscuredFloat ThirstValue = 2f;

    private bool IsTeachType1Mode;

    private bool IsTeachDrink;

    /// <summary>
    /// Belts move only while this is set. The countdown end, tutorial steps and both end sequences
    /// switch it.
    /// </summary>
    public bool IsStartMove;

    public ObscuredInt NormalHit = 0;

    public ObscuredInt ComboHit = 0;

    /// <summary>
    /// Challenges finished this round, used for the remaining-dish counter.
    /// </summary>
    private ObscuredInt EatOverDishCount = 0;

    /// <summary>
    /// Reset each round, shown by the end tally and sent as the combo record by UpdateScore.
    /// </summary>
    public ObscuredInt MaxComboTime = 0;

    /// <summary>
    /// Lets the timed spawn check place a dish on the current wrap; it is cleared once the check
    /// acts.
    /// </summary>
    private bool TimeSpawn;

    public Image End_Success_Movie_0_Bg;

    public Image End_Success_Movie_0_Word;

    public Image End_Success_Movie_1_Bg;

    public Image End_Success_Movie_1_Boss;

    public Image End_Success_Movie_1_Word_0;

    public Image End_Success_Movie_1_Word_1;

    public Image End_Success_Movie_1_Word_2;

    public GameObject ENDM_SuccessObj;

    public GameObject ENDM_FailedObj;

    /// <summary>
    /// Experience for the end animation: the score before the buff, or 0 in endless mode.
    /// </summary>
    private ObscuredInt BackupExp = 0;

    public Sprite LastCashSprite;

    /// <summary>
    /// Wraps counted after the last scripted or random dish. The final dish spawns once this passes
    /// the last entry's LastCashCount.
    /// </summary>
    private int PassLastCount = 0;

    /// <summary>
    /// Set when the final dish is on the belt, so it is made only once per round.
    /// </summary>
    private bool IsSpawnLastCashObj;

    /// <summary>
    /// Belt carrying the tutorial's first dish until the player takes it; a non-null value means
    /// the hint may still be shown.
    /// </summary>
    private GameObject RecordTeachObj;

    private int NowSpawnDishCount = 0;

    /// <summary>
    /// Time.time of the last timed spawn, used for the one-second gap.
    /// </summary>
    private float LastSpawnTime;

    private ObscuredInt FinalTotalScore = 0;

    public bool IsHitConnect;

    /// <summary>
    /// Set by UpdateScore before the stored high score is raised.
    /// </summary>
    private bool IsNewHighScore;

    public ObscuredBool IsSkillMoneyDouble = false;

    public ObscuredInt SkillMoneyDoubleNumber = 10;

    /// <summary>
    /// Recomputed from the nickname buff in PlayTotalScoreCount.
    /// </summary>
    public ObscuredBool IsSkillScoreDouble = false;

    public ObscuredInt SkillScoreDoubleNumber = 10;

    /// <summary>
    /// Taps the open type 0 or type 1 challenge needs; it completes when NowClickTime reaches this.
    /// </summary>
    private int NeedClickTime;

    private int NowClickTime;

    /// <summary>
    /// Set once the final dish is taken; it blocks ClickBigSusi until ResetAllBelt clears it.
    /// </summary>
    private bool EatLast;

    /// <summary>
    /// Whether the round was won. PlayMoneyGet pays out only when it is set, and endless rounds
    /// force it off.
    /// </summary>
    private ObscuredBool IsWin = false;

    /// <summary>
    /// Type of the open challenge, copied from the tapped belt.
    /// </summary>
    private int ClickType;

    public GameObject Teach_Type_0;

    public GameObject Teach_Type_2;

    /// <summary>
    /// Tap count of a type 2 dish, held during its tutorial.
    /// </summary>
    private int RecordClickTime;

    public GameObject Teach_DrinkObj;

    public FDGameService FDGameServiceomponent;

    public Text NormalHitText;

    public Text NormalHitScoreText;

    public Text ComboHitText;

    public Text ConboHitScoreText;

    public Text TotalScoreText;

    public Text TotalMoneyText;

    public Text New_PerfaceClick_Text;

    public Text New_GoodClick_Text;

    public Text New_BadClick_Text;

    public Text New_MissClick_Text;

    public Text New_MaxClick_Text;

    public Text AddMoneyPercentText;

    public GameObject AddMoneyObj;

    public Text AddScorePercentText;

    public GameObject AddScoreObj;
}
