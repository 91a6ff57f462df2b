/*
 * Drives the level-select screen and the story movie that plays before a level. InitUILayout
 * caches each level card's UI pieces by child index; every other method relies on those
 * references, so it must run first. UpdateLevelProgress reads the unlock id from
 * MainControlComponent's player data and fills each card as playable or locked. If an unlocked
 * level has not yet had its unlock shown, it also fills and opens the unlock panel, and
 * PlayUnlockAnimationOver later marks those levels as shown. SelectLevel sets NowSelectLevelID,
 * which PlayLevelMovie and LevelMoviePlayOver use to load art from Resources and start the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSetting : MonoBehaviour
{
    //關卡遊戲場景
    public LevelArtSprite[] AllLevelArt;
    /// <summary>
    /// Indexed by Level.ArtType to build Resources paths of the form
    /// LevelSelect/&lt;art&gt;/&lt;asset&gt;.
    /// </summary>
    public string[] AllLevelArtString;

    //關卡內容
    public List<Level> LevelDesign = new List<Level>();
    public int UnlockLevelID;

    //解鎖動畫Ui
    public GameObject PlayUnlockAnimationObj;
    public Image PlayUnlock_LevelPicImage;
    public Image PlayUnlock_LevelPicImage_BG;
    public Text PlayUnlock_GoalText;
    public Text PlayUnlock_PaymentText;

    //開始按鈕和選關按鈕
    public GameObject StartButtonObj;
    public GameObject SelectLevelButtonObj;
    /// <summary>
    /// A value of -1 means no level is selected.
    /// </summary>
    public int NowSelectLevelID = -1;

    //故事動畫
    public GameObject LevelMovie;
    public MainControl MainControlComponent;

    //Level關卡UI
    public GameObject LevelContentObj;
    public Image Anim_Boss_0;
    public Image Anim_Boss_1;
    public Image Anim_Boss_2;
    public Image OutDoorBg;
    public Image OutDoor_DoorImage;
    public Image InSideBg;
    public List<Sprite> AllFoodImage = new List<Sprite>();
    public Sprite NormalBg;
    public Sprite InfintyBG;
    public Sprite TimeBg;
    public Button InfintyBtn;
    public Image InfintyLockUI;

    public Image GameUIBg;
    public Image GameUIBeltBG;

    //開始
    void Start()
    {
        //初始化UI layout
        InitUILayout();
        //初始化遊戲關卡
        StartButtonObj.SetActive(false);
        SelectLevelButtonObj.SetActive(true);
    }

    //Init Layout
    public void InitUILayout()
    {
        // Each card needs child 0 as the lock object and child 1 as the unlock object. The unlock
        // object's children 0 to 4 must be the picture, goal text, payment text, select image and
        // new image, and ClockImg must be the picture's first child. GetChild throws if a card has
        // fewer children.
        for (int i = 0; i < LevelDesign.Count; i++)
        {
            //設定Ui內容
            LevelDesign[i].LockObj = LevelContentObj.transform.GetChild(i).GetChild(0).gameObject;
            LevelDesign[i].UnLockObj = LevelContentObj.transform.GetChild(i).GetChild(1).gameObject;
            LevelDesign[i].LevelPicImage = LevelDesign[i].UnLockObj.transform.GetChild(0).GetComponent<Image>();
            LevelDesign[i].GoalText = LevelDesign[i].UnLockObj.transform.GetChild(1).GetComponent<Text>();
            LevelDesign[i].PaymentText = LevelDesign[i].UnLockObj.transform.GetChild(2).GetComponent<Text>();
            LevelDesign[i].SelectImage = LevelDesign[i].UnLockObj.transform.GetChild(3).GetComponent<Image>();
            LevelDesign[i].NewImage = LevelDesign[i].UnLockObj.transform.GetChild(4).GetComponent<Image>();
            LevelDesign[i].UnlockBg = LevelDesign[i].UnLockObj.GetComponent<Image>();
            LevelDesign[i].ClockImg = LevelDesign[i].UnLockObj.transform.GetChild(0).GetChild(0).GetComponent<Image>();
        }
    }

    //Update
    void Update()
    {

    }

    //玩解鎖動畫完畢
    public void PlayUnlockAnimationOver()
    {
        //解鎖後的關卡需要顯示
        for (int i = 0; i < MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo.Count; i++)
        {
            // The comparison uses <=, so the level at UnlockLevelId counts as unlocked. For
            // example, an UnlockLevelId of 2 marks entries 0, 1 and 2 as shown.
            if (i <= MainControlComponent.PlayerDataComponent.LevelDesign.UnlockLevelId)
            {
                MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo[i].IsShowUnlock = true;
            }
        }
    }

    //檢查連鎖是否解鎖
    public void CheckInfintyIsUnlock()
    {
        //如果解鎖了連鎖模式 
        if (MainControlComponent.PlayerDataComponent.LevelDesign.UnlockLevelId > 1)
        {
            // InfintyBtn becomes usable once UnlockLevelId reaches 2 or more.
            InfintyBtn.interactable = true;
            InfintyLockUI.enabled = false;
        }
        else
        {
            InfintyBtn.interactable = false;
            InfintyLockUI.enabled = true;
        }
    }

    //Update關卡進度
    public void UpdateLevelProgress()
    {
        //更新連鎖解鎖狀態
        CheckInfintyIsUnlock();

        // The loop starts at 1, so entry 0's card is never filled here. UnloadAllImage skips entry
        // 0 for the same reason.
        for (int i = 1; i < MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo.Count; i++)
        {
            //如果等於或小於當前關卡解鎖ID 解鎖
            if (i <= MainControlComponent.PlayerDataComponent.LevelDesign.UnlockLevelId)
            {
                //如果不需要撥放解鎖動畫
                if (MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo[i].IsShowUnlock)
                {
                    // IsShowUnlock is true once the unlock has been shown, so this branch only
                    // refreshes the card.
                    Level NowLevel = LevelDesign[i];
                    //如果是時間關卡
                    if (NowLevel.GameType == 1)
                    {
                        NowLevel.UnlockBg.sprite = TimeBg;
                        NowLevel.ClockImg.enabled = true;
                    }
                    else
                    {
                        NowLevel.UnlockBg.sprite = NormalBg;
                        NowLevel.ClockImg.enabled = false;
                    }

                    // For example, an ArtType whose string is "A" loads LevelSelect/A/LevelIcon.
                    string NowLevelArt = AllLevelArtString[NowLevel.ArtType];
                    string NowLevelSourceString = @"LevelSelect/" + NowLevelArt + @"/LevelIcon";

                    //設定內容
                    NowLevel.LevelPicImage.sprite = Resources.Load<Sprite>(NowLevelSourceString);
                    //如果是時間關卡 目標就顯示為時間
                    if (NowLevel.GameType == 1)
                    {
                        // Time levels (GameType 1) show EatTime as the goal; all other levels show
                        // how many LevelSettnig entries they have.
                        NowLevel.GoalText.text = NowLevel.EatTime.ToString();
                    }
                    else
                    {
                        NowLevel.GoalText.text = NowLevel.LevelSettnig.Count.ToString();
                    }
                    // The "#,##0" format adds group separators, so 12500 shows as 12,500 under a
                    // comma-grouping culture.
                    NowLevel.PaymentText.text = NowLevel.WinMoney.ToString("#,##0");

                    //Active 可玩狀態
                    NowLevel.UnLockObj.SetActive(true);
                    NowLevel.LockObj.SetActive(false);

                    // The new badge stays on until the level has been played once;
                    // LevelMoviePlayOver sets that flag.
                    if (!MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo[i].IsPlayOnce)
                    {
                        NowLevel.NewImage.enabled = true;
                    }
                    else
                    {
                        NowLevel.NewImage.enabled = false;
                    }
                }
                else
                {
                    //解鎖關卡
                    //需要撥放解鎖動畫
                    Level NowLevel = LevelDesign[i];
                    //解鎖圖示
                    string NowLevelArt = AllLevelArtString[NowLevel.ArtType];
                    // This branch does not set IsShowUnlock, so the panel reopens on every call
                    // until PlayUnlockAnimationOver runs. If several levels reach this branch in
                    // one pass, each one overwrites the panel, and the last level's data remains.
                    string NowLevelSourceString = @"LevelSelect/" + NowLevelArt + @"/LevelIcon";
                    PlayUnlock_LevelPicImage.sprite = Resources.Load<Sprite>(NowLevelSourceString);

                    //如果是時間關卡 目標就顯示為時間
                    if (NowLevel.GameType == 1)
                    {
                        PlayUnlock_LevelPicImage_BG.sprite = TimeBg;
                        NowLevel.GoalText.text = NowLevel.EatTime.ToString();
                    }
                    else
                    {
                        PlayUnlock_LevelPicImage_BG.sprite = NormalBg;
                        NowLevel.GoalText.text = NowLevel.LevelSettnig.Count.ToString();
                    }

                    //解鎖目標
                    if (NowLevel.GameType == 0)
                    {
                        // The two branches differ only in the goal text: the level count for
                        // GameType 0 and EatTime otherwise.
                        PlayUnlock_GoalText.text = NowLevel.LevelSettnig.Count.ToString();
                        PlayUnlock_PaymentText.text = NowLevel.WinMoney.ToString("#,##0");
                        PlayUnlockAnimationObj.SetActive(true);
                    }
                    else
                    {
                        PlayUnlock_GoalText.text = NowLevel.EatTime.ToString();
                        PlayUnlock_PaymentText.text = NowLevel.WinMoney.ToString("#,##0");
                        PlayUnlockAnimationObj.SetActive(true);
                    }

                    //如果是時間關卡
                    if (NowLevel.GameType == 1)
                    {
                        NowLevel.UnlockBg.sprite = TimeBg;
                        NowLevel.ClockImg.enabled = true;
                    }
                    else
                    {
                        NowLevel.UnlockBg.sprite = NormalBg;
                        NowLevel.ClockImg.enabled = false;
                    }

                    //更新關卡icon
                    NowLevel.LevelPicImage.sprite = Resources.Load<Sprite>(NowLevelSourceString);
                    // After the panel is set up, the card itself is filled the same way as in the
                    // already-shown branch.
                    NowLevel.PaymentText.text = NowLevel.WinMoney.ToString("#,##0");

                    //Active 可玩狀態
                    NowLevel.UnLockObj.SetActive(true);
                    NowLevel.LockObj.SetActive(false);
                    if (!MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo[i].IsPlayOnce)
                    {
                        NowLevel.NewImage.enabled = true;
                    }
                    else
                    {
                        NowLevel.NewImage.enabled = false;
                    }
                }
            }
            else
            {
                // Levels above the unlock id only get the shared lock sprite on their lock object.
                string NowLevelSourceString = @"LevelSelect/LockLevel";
                Level NowLevel = LevelDesign[i];
                NowLevel.LockObj.GetComponent<Image>().sprite = Resources.Load<Sprite>(NowLevelSourceString);
            }
        }
    }

    //選取關卡屬性
    public void DeSelectAll()
    {
        // Clears every selection highlight and returns the buttons to their no-selection state.
        for (int i = 0; i < LevelDesign.Count; i++)
        {
            LevelDesign[i].SelectImage.enabled = false;
        }

        //開始按鈕和選關按鈕
        StartButtonObj.SetActive(false);
        SelectLevelButtonObj.SetActive(true);
        NowSelectLevelID = -1;

    }

    //選取關卡
    public void SelectLevel(int LevelID)
    {
        for (int i = 0; i < LevelDesign.Count; i++)
        {
            if (i == LevelID)
            {
                // Tapping the level that is already selected deselects it. isActiveAndEnabled is
                // also false while the image's GameObject is inactive.
                if (LevelDesign[i].SelectImage.isActiveAndEnabled)
                {
                    //開始按鈕和選關按鈕
                    StartButtonObj.SetActive(false);
                    SelectLevelButtonObj.SetActive(true);

                    //設定
                    LevelDesign[i].SelectImage.enabled = false;
                    NowSelectLevelID = -1;
                }
                else
                {
                    LevelDesign[i].SelectImage.enabled = true;

                    //開始按鈕和選關按鈕
                    StartButtonObj.SetActive(true);
                    SelectLevelButtonObj.SetActive(false);

                    //設定關卡
                    NowSelectLevelID = LevelID;
                }
            }
            else
            {
                // Only one level can be highlighted at a time.
                LevelDesign[i].SelectImage.enabled = false;
            }
        }

    }

    //撥放關卡動畫
    public void PlayLevelMovie()
    {
        //停止播放背後音樂
        SoundManager.instance.SetBgStop();

        // Needs a valid NowSelectLevelID; at -1 the LevelDesign index throws.
        Anim_Boss_0.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/Boss1");
        Anim_Boss_1.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/Boss2");
        Anim_Boss_2.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/Boss3");
        OutDoorBg.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/MovieBg");
        OutDoor_DoorImage.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/Door");
        InSideBg.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/GameBg");

        // Showing LevelMovie starts the story sequence. Its end is expected to call
        // LevelMoviePlayOver.
        LevelMovie.SetActive(true);

        //延遲撥放BOSS聲音
        StartCoroutine(DelayPlaySoundBg());
    }

    //延遲撥放音樂
    IEnumerator DelayPlaySoundBg()
    {
        // The movie music starts one second after the movie appears, following the stop above.
        yield return new WaitForSeconds(1f);
        SoundManager.instance.SetBgAudioByResources(@"LevelMovie_0");
    }

    //關卡動畫播完
    public void LevelMoviePlayOver()
    {
        // Clearing these references lets UnloadUnusedAssets below free the movie textures, because
        // Unity unloads only assets that nothing references.
        Anim_Boss_0.sprite = null;
        Anim_Boss_1.sprite = null;
        Anim_Boss_2.sprite = null;
        OutDoorBg.sprite = null;
        OutDoor_DoorImage.sprite = null;
        InSideBg.sprite = null;
        // The game screen takes its background and belt art from the same ArtType folder.
        GameUIBg.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/GameBg");
        GameUIBeltBG.sprite = Resources.Load<Sprite>(@"LevelSelect/" + AllLevelArtString[LevelDesign[NowSelectLevelID].ArtType] + @"/GameTable");

        LevelMovie.SetActive(false);

        //開始遊戲
        MainControlComponent.StartGame(NowSelectLevelID);

        //完成撥放記錄
        Level NowLevel = LevelDesign[NowSelectLevelID];
        // The flag is set both on the scene's Level entry and in the saved player data, so the
        // next UpdateLevelProgress hides the new badge.
        NowLevel.IsPlayOnce = true;
        MainControlComponent.PlayerDataComponent.LevelDesign.AllLevelInfo[NowSelectLevelID].IsPlayOnce = true;

        Resources.UnloadUnusedAssets();
    }

    //卸載所有圖片
    public void UnloadAllImage()
    {
        // Clears the card sprites so the unload call can release them. UpdateLevelProgress loads
        // them again.
        for (int i = 1; i < LevelDesign.Count; i++)
        {
            LevelDesign[i].LevelPicImage.sprite = null;
            LevelDesign[i].UnlockBg.sprite = null;
            LevelDesign[i].LockObj.GetComponent<Image>().sprite = null;
        }

        Resources.UnloadUnusedAssets();
    }
}
