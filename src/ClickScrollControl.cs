/*
 * Judges each tap by where MoveItem sits on the x axis, relative to three nested bands centred on
 * CenterPos, then shows a rating sprite, plays a sound and reports score and counters to
 * BeltControlComponent. OnClickEat recomputes the bands through SetPerfactArea on every tap, so
 * changes to NowAreaValue take effect at the next tap. Perfect and good taps extend the combo
 * through CheckCombo, while bad and miss taps reset it. CheckCombo also raises
 * BeltControlComponent.MaxComboTime whenever the running count passes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickScrollControl : MonoBehaviour {
    public GameObject ClickControlObj;
    public RectTransform MoveItem;
    //御飯狀態狀態
    public RectTransform PA_AreaTransform;
    /// <summary>
    /// Local x position around which all three bands are centred.
    /// </summary>
    public float CenterPos = -10;  //中心點的 X值位置
    /// <summary>
    /// Full width of the perfect band. It is also written into PA_AreaTransform's width, so the
    /// visible marker matches the hit test.
    /// </summary>
    public float NowAreaValue = 100;
    public Image FoodImage;
    public Sprite MissImage;
    public Sprite BadImage;
    public Sprite GoodImage;
    public Sprite PerfactImage;
    public GameObject StatusObj;
    public Image StatusImage;
    //combo
    public Text ComboText;
    public GameObject ComboObj;
    /// <summary>
    /// Running count of consecutive perfect or good taps. A bad or miss tap sets it back to 0.
    /// </summary>
    public int ComboCount;
    public Sprite OpenMouseImage;
    public Image FaceImage;
    //clickeffect
    public GameObject ClickPerfact;
    /// <summary>
    /// Second perfect effect, used when ClickPerfact is still active in the hierarchy, so that
    /// quick repeat perfects can overlap.
    /// </summary>
    public GameObject ClickPerfact_1;

    public BeltControl BeltControlComponent;

    /// <summary>
    /// Band limits written only by SetPerfactArea. All bounds are inclusive, and each band lies
    /// inside the next.
    /// </summary>
    private float halfValue;
    private float PerfactLeft;
    private float PerfactRight;
    private float GoodLeft;
    private float GoodRight;
    private float BadLeft;
    private float BadRight;

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //確認 combo
    public void CheckCombo(bool IsCombo)
    {
        // On a break the combo display is hidden and cleared, not just reset to zero.
        if (!IsCombo)
        {
            //combo數歸 0 
            ComboObj.SetActive(false);
            ComboCount = 0;
            ComboText.text = string.Empty;
        }
        else
        {
            ComboCount += 1;
            ComboText.text = ComboCount.ToString();

            // Keeps the best combo of the session on BeltControlComponent, so it survives the
            // reset above.
            if (ComboCount > BeltControlComponent.MaxComboTime)
            {
                BeltControlComponent.MaxComboTime = ComboCount;
            }

            ComboObj.SetActive(true);
        }
    }

    //設定御飯的PA狀態
    public void SetPerfactArea()
    {
        //設定大小
        PA_AreaTransform.sizeDelta = new Vector2(NowAreaValue, 37);

        //計算中心點的左右兩邊
        halfValue = NowAreaValue / 2;
        // With the default values (CenterPos -10, NowAreaValue 100), halfValue is 50 and the
        // perfect band is [-60, 40].
        PerfactLeft = CenterPos - halfValue;
        PerfactRight = CenterPos + halfValue;
        
        //計算 Good
        GoodLeft = PerfactLeft - 120;
        // The good band extends 120 past each perfect edge. For the example above that gives
        // [-180, 160].
        GoodRight = PerfactRight + 120;

        //計算 Bad
        BadLeft = GoodLeft - 80;
        // The bad band extends 80 further. For the example above that gives [-260, 240]; anything
        // outside it is a miss.
        BadRight = GoodRight + 80;
    }

    //設定或飯狀態為原本狀態
    public void SetStatusOrginal()
    {
        StatusObj.SetActive(false);
    }

    //當點擊吃
    public void OnClickEat()
    {
        //設定御飯的PA狀態
        SetPerfactArea();

        //清除 status
        StatusObj.SetActive(false);

        //判斷是否在 perfact 範圍
        if (MoveItem.localPosition.x >= PerfactLeft && MoveItem.localPosition.x <= PerfactRight)
        {
            // The checks run from the narrowest band outward. Because the bands are nested, a
            // perfect position would also pass the good and bad tests, so this order is required.
            SoundManager.instance.PlayPass(2);
            SoundManager.instance.PlayGo(11);
            //Perfact效果
            if (!ClickPerfact.activeInHierarchy)
            {
                //設定 perfact 效果
                ClickPerfact.SetActive(true);
            }
            else
            {
                // If the first effect is still playing, the second one is used instead.
                ClickPerfact_1.SetActive(true);
            }

            //播放perfact動畫
            StatusImage.sprite = PerfactImage;
            StatusObj.SetActive(true);

            //檢查量
            CheckCombo(true);

            //加分數
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_0_PerfactScore);

            //點擊 perfact 數量次數計算
            BeltControlComponent.ClickTyoe_0_PerfactTime += 1;
        }
        else if (MoveItem.localPosition.x >= GoodLeft && MoveItem.localPosition.x <= GoodRight)//判斷是否在 good 範圍
        {
            // Good counts toward the combo just like perfect.
            SoundManager.instance.PlayPass(30);

            //播放good動畫
            StatusImage.sprite = GoodImage;
            StatusObj.SetActive(true);

            //檢查量
            CheckCombo(true);

            //加分數
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_1_GoodScore);

            //點擊 good 數量次數計算
            BeltControlComponent.ClickTyoe_1_GoodTime += 1;
        }
        else if (MoveItem.localPosition.x >= BadLeft && MoveItem.localPosition.x <= BadRight)//判斷是否在 bad 範圍
        {
            // Bad still adds ScoreTyoe_2_BadScore, but it breaks the combo.
            SoundManager.instance.PlayPass(31);

            //播放bad動畫
            StatusImage.sprite = BadImage;
            StatusObj.SetActive(true);

            //檢查量
            CheckCombo(false);

            //加分數
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_2_BadScore);

            //點擊 bad 數量次數計算
            BeltControlComponent.ClickTyoe_2_BadTime += 1;
        }
        else//Miss
        {
            // Any position outside the bad band falls through to here.
            SoundManager.instance.PlayPass(32);

            //播放 miss 動畫
            StatusImage.sprite = MissImage;
            StatusObj.SetActive(true);

            //檢查量
            CheckCombo(false);

            //加分數
            BeltControlComponent.AddScore(BeltControlComponent.ScoreTyoe_3_MissScore);

            //點擊 miss 數量次數計算
            BeltControlComponent.ClickTyoe_3_MissTime += 1;
        }
    }


}
