/*
 * Runs the pre-round skill shop. It shuffles the skill indices, shows the first three with their
 * price and buff, greys out the ones that can't be bought, and lets the player toggle each one
 * against a working balance. PlayerMoney is a local copy of
 * PlayerDataComponent.MainData.PlayerMoney. Selecting a skill debits it and deselecting refunds
 * it, so the stored balance is untouched until ReadyPlayAndLessMoney charges the total and applies
 * each chosen skill to BeltControl and the two area controllers. SpawnSkillToBuyList must run
 * before the select, refresh or purchase methods, since they all read cards[0], cards[1] and
 * cards[2].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuySkillToGame : MonoBehaviour {

    /// <summary>
    /// Working balance shown in PlayerMoneyText. Start, ResetSkillBuyValue and SpawnSkillToBuyList
    /// reload it from MainData.PlayerMoney, and the SelectItem methods debit and refund it.
    /// ObscuredInt from the Anti-Cheat Toolkit keeps the value encrypted in memory and converts
    /// implicitly to int for comparisons and arithmetic.
    /// </summary>
    private ObscuredInt PlayerMoney = 0;
    public PlayerData PlayerDataComponent;
    public MainControl MainControlComponent;
    public SkillManager SkillManagerComponent;

    /// <summary>
    /// Each offered slot 0-2 has its own icon, price text, buff text, highlight, selected flag and
    /// not-buyable overlay; slot n shows the skill whose index is cards[n].
    /// </summary>
    public Image Item_0_Img;
    public Image Item_1_Img;
    public Image Item_2_Img;
    public Text Item_0_Text;
    public Text Item_1_Text;
    public Text Item_2_Text;
    public Text Item_0_BuffText;
    public Text Item_1_BuffText;
    public Text Item_2_BuffText;
    public Image Item_0_Select;
    public Image Item_1_Select;
    public Image Item_2_Select;
    /// <summary>
    /// ReadyPlayAndLessMoney reads these flags to decide which skills to charge and apply, and
    /// UpdateSkillBuyUI skips redrawing any slot whose flag is set. They stay set after a purchase
    /// until ResetSkillBuyValue or Start clears them.
    /// </summary>
    public bool Item_0_IsSelect = false;
    public bool Item_1_IsSelect = false;
    public bool Item_2_IsSelect = false;
    /// <summary>
    /// Enabled when the slot cannot be bought, meaning the skill's level is 0 or its price exceeds
    /// the working balance; it is always set together with the price text's alpha.
    /// </summary>
    public Image Item_0_CantBut;
    public Image Item_1_CantBut;
    public Image Item_2_CantBut;
    public Text PlayerMoneyText;
    public BeltControl BeltControlComponent;
    public ClickScrollControl ClickScrollControlComponent;
    public ControlGameType2 ControlGameType2Component;
    /// <summary>
    /// Skill indices 0..AllSkillData.Count-1 in shuffled order, of which only the first three are
    /// shown. With fewer than three skills, the cards[1] or cards[2] lookups throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private List<int> cards = new List<int>();
	// Use this for initialization
	void Start () {
        // Clears any selection set in the Inspector before the first offer, since
        // SpawnSkillToBuyList itself does not touch the flags or highlights.
        Item_0_IsSelect = false;
        Item_0_Select.enabled = false;

        Item_1_IsSelect = false;
        Item_1_Select.enabled = false;

        Item_2_IsSelect = false;
        Item_2_Select.enabled = false;

        PlayerMoney = PlayerDataComponent.MainData.PlayerMoney;
        PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        SpawnSkillToBuyList();
    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// Puts BeltControl and both area controllers back to the baseline that skill effects start
    /// from: thirst 5, life bonus 0, money bonus off, disk reduction 0, area 50. Without it,
    /// ThirstValue -= v below would accumulate over rounds. Speed is not reset here.
    /// </summary>
    public void ResetAllValue()//重開新局
    {
        BeltControlComponent.ThirstValue = 5;
        BeltControlComponent.SetLifeValue(0);
        BeltControlComponent.IsSkillMoneyDouble = false;
        BeltControlComponent.SkillMoneyDoubleNumber = 0;
        BeltControlComponent.LessDiskPercent = 0;
        ClickScrollControlComponent.NowAreaValue = 50;
        ClickScrollControlComponent.SetPerfactArea();

        ControlGameType2Component.NowAreaValue = 50;
        ControlGameType2Component.SetPerfactArea();
    }

    /// <summary>
    /// Charges the selected skills and applies their effects. The total is subtracted from the
    /// stored MainData.PlayerMoney, not from the working balance, and the selection flags are left
    /// set afterwards.
    /// </summary>
    public void ReadyPlayAndLessMoney()
    {
        // Must come first, because each effect below writes into values this sets to baseline, and
        // skill 0 subtracts from the freshly reset ThirstValue.
        ResetAllValue();

        List<int> buySkillItem = new List<int>();
        ObscuredInt TotalChosePrice = 0;

        //一個一個比，被選的存到List回傳
        if (Item_0_IsSelect == true)//編號0
        {
            // Same price formula as the SelectItem methods, so the charged total equals what was
            // debited from the working balance as long as NowLevel has not changed since.
            int skill = PlayerDataComponent.SkillManagerData.AllSkill[cards[0]].NowLevel;//已經購買到幾級
            ObscuredInt price = SkillManagerComponent.AllSkillData[cards[0]].LevelDatas[skill].UseNeedMoney;
            TotalChosePrice += price;
            buySkillItem.Add(cards[0]);
        }
        if (Item_1_IsSelect == true)//編號1
        {
            int skill = PlayerDataComponent.SkillManagerData.AllSkill[cards[1]].NowLevel;//已經購買到幾級
            ObscuredInt price = SkillManagerComponent.AllSkillData[cards[1]].LevelDatas[skill].UseNeedMoney;
            TotalChosePrice += price;
            buySkillItem.Add(cards[1]);
        }
        if (Item_2_IsSelect == true)//編號2
        {
            int skill = PlayerDataComponent.SkillManagerData.AllSkill[cards[2]].NowLevel;//已經購買到幾級
            ObscuredInt price = SkillManagerComponent.AllSkillData[cards[2]].LevelDatas[skill].UseNeedMoney;
            TotalChosePrice += price;
            buySkillItem.Add(cards[2]);
        }
        PlayerDataComponent.MainData.PlayerMoney -= TotalChosePrice;//存到玩家身上的東西不應該存到開新局才存
        //把購買技能的技能圖和buff value帶回給beltControl生成
        BeltControlComponent.InitBuySkillIcon(buySkillItem);
        // Effects are keyed by skill index, not by slot. Each level table covers levels 0-10, and
        // any other level falls to the else branch. Indices above 5 have no effect here.
        for (int i = 0; i < buySkillItem.Count; i++)
        {
            if (buySkillItem[i] == 0)//技能1
            {
                // Thirst drops by 0.1 per level: level 3 turns the reset value 5 into 4.7, and
                // level 10 into 4.
                int LevelSkill = PlayerDataComponent.SkillManagerData.AllSkill[0].NowLevel;
                float v = 0;
                if (LevelSkill == 0)
                {
                    v = 0;
                }
                else if (LevelSkill == 1)
                {
                    v = 0.10f;
                }
                else if (LevelSkill == 2)
                {
                    v = 0.20f;
                }
                else if (LevelSkill == 3)
                {
                    v = 0.30f;
                }
                else if (LevelSkill == 4)
                {
                    v = 0.40f;
                }
                else if (LevelSkill == 5)
                {
                    v = 0.50f;
                }
                else if (LevelSkill == 6)
                {
                    v = 0.60f;
                }
                else if (LevelSkill == 7)
                {
                    v = 0.70f;
                }
                else if (LevelSkill == 8)
                {
                    v = 0.80f;
                }
                else if (LevelSkill == 9)
                {
                    v = 0.90f;
                }
                else if (LevelSkill == 10)
                {
                    v = 1f;
                }
                else
                {
                    v = 0f;
                }
                BeltControlComponent.ThirstValue -= v;
            }
            else if (buySkillItem[i] == 1)//技能2
            {
                int LevelSkill = PlayerDataComponent.SkillManagerData.AllSkill[1].NowLevel;
                int v = 0;

                if (LevelSkill == 0)
                {
                    v = 0;
                }
                else if (LevelSkill == 1)
                {
                    v = 5;
                }
                else if (LevelSkill == 2)
                {
                    v = 10;
                }
                else if (LevelSkill == 3)
                {
                    v = 15;
                }
                else if (LevelSkill == 4)
                {
                    v = 25;
                }
                else if (LevelSkill == 5)
                {
                    v = 30;
                }
                else if (LevelSkill == 6)
                {
                    v = 35;
                }
                else if (LevelSkill == 7)
                {
                    v = 40;
                }
                else if (LevelSkill == 8)
                {
                    v = 50;
                }
                else if (LevelSkill == 9)
                {
                    v = 60;
                }
                else if (LevelSkill == 10)
                {
                    v = 70;
                }
                else
                {
                    v = 0;
                }

                // The slowdown is a level percentage of the current Speed, truncated to int twice
                // and floored at 180. Speed 300 at level 4 (25) gives 300 - 75 = 225, and at level
                // 10 (70) gives 300 - 210 = 90, raised to 180. Since ResetAllValue leaves Speed
                // alone, this reduces whatever Speed BeltControl holds at the time.
                int speed = (int)BeltControlComponent.Speed;
                float slowdown = speed * (v / 100f);
                speed = speed - (int)slowdown;
                if(speed < 180)
                {
                    speed = 180;
                }

                BeltControlComponent.Speed = speed;
            }
            else if (buySkillItem[i] == 2)//技能3
            {
                int LevelSkill = PlayerDataComponent.SkillManagerData.AllSkill[2].NowLevel;
                float p = 0;
                if (LevelSkill == 0)
                {
                    p = 0;
                }
                else if (LevelSkill == 1)
                {
                    p = 0.05f;
                }
                else if (LevelSkill == 2)
                {
                    p = 0.10f;
                }
                else if (LevelSkill == 3)
                {
                    p = 0.15f;
                }
                else if (LevelSkill == 4)
                {
                    p = 0.20f;
                }
                else if (LevelSkill == 5)
                {
                    p = 0.25f;
                }
                else if (LevelSkill == 6)
                {
                    p = 0.30f;
                }
                else if (LevelSkill == 7)
                {
                    p = 0.35f;
                }
                else if (LevelSkill == 8)
                {
                    p = 0.40f;
                }
                else if (LevelSkill == 9)
                {
                    p = 0.45f;
                }
                else if (LevelSkill == 10)
                {
                    p = 0.50f;
                }
                else
                {
                    p = 0;
                }
                // Disk reduction is 5% per level as a fraction, so level 6 gives 0.30; it
                // overwrites the reset value 0 rather than adding to it.
                BeltControlComponent.LessDiskPercent = p;
            }
            else if (buySkillItem[i] == 3)//技能4
            {
                int LevelSkill = PlayerDataComponent.SkillManagerData.AllSkill[3].NowLevel;
                // Unlike skills 0-2 and 5, the life bonus comes from the level data's AddBuff
                // truncated to int, the same figure the shop shows without a percent sign.
                int buff = (int)SkillManagerComponent.AllSkillData[3].LevelDatas[LevelSkill].AddBuff;
                BeltControlComponent.SetLifeValue(buff);
            }
            else if (buySkillItem[i] == 4)//技能5
            {
                int LevelSkill = PlayerDataComponent.SkillManagerData.AllSkill[4].NowLevel;
                // Also AddBuff truncated to int. The flag and the number are set together here and
                // cleared together by ResetAllValue.
                int moneyBonus = (int)SkillManagerComponent.AllSkillData[4].LevelDatas[LevelSkill].AddBuff;
                BeltControlComponent.IsSkillMoneyDouble = true;
                BeltControlComponent.SkillMoneyDoubleNumber = moneyBonus;
            }
            else if (buySkillItem[i] == 5)//技能6
            {
                int LevelSkill = PlayerDataComponent.SkillManagerData.AllSkill[5].NowLevel;
                // Area per level runs from 50 at level 0 to 370 at level 10, while an out-of-range
                // level gives 100 instead of the reset 50. Both controllers get the same value,
                // and SetPerfactArea is called after each assignment.
                float sliderV = 50;
                if (LevelSkill == 0)
                {
                    sliderV = 50;
                }
                else if (LevelSkill == 1)
                {
                    sliderV = 80;
                }
                else if (LevelSkill == 2)
                {
                    sliderV = 100;
                }
                else if (LevelSkill == 3)
                {
                    sliderV = 120;
                }
                else if (LevelSkill == 4)
                {
                    sliderV = 150;
                }
                else if (LevelSkill == 5)
                {
                    sliderV = 170;
                }
                else if (LevelSkill == 6)
                {
                    sliderV = 200;
                }
                else if (LevelSkill == 7)
                {
                    sliderV = 250;
                }
                else if (LevelSkill == 8)
                {
                    sliderV = 270;
                }
                else if (LevelSkill == 9)
                {
                    sliderV = 320;
                }
                else if (LevelSkill == 10)
                {
                    sliderV = 370; 
                }
                else
                {
                    sliderV = 100;
                }

                ClickScrollControlComponent.NowAreaValue = sliderV;
                ClickScrollControlComponent.SetPerfactArea();

                ControlGameType2Component.NowAreaValue = sliderV;
                ControlGameType2Component.SetPerfactArea();
            }
        }
    }

    /// <summary>
    /// Toggles slot 0. A selected slot is always refunded. An unselected slot is accepted only if
    /// the skill's level is above 0 and its price fits the balance, e.g. balance 1,000 and price
    /// 600 leaves 400. The price is recomputed on each call, so the refund matches the debit only
    /// while NowLevel is unchanged.
    /// </summary>
    public void SelectItem_0()
    {
        int skill = PlayerDataComponent.SkillManagerData.AllSkill[cards[0]].NowLevel;//已經購買到幾級
        ObscuredInt price = SkillManagerComponent.AllSkillData[cards[0]].LevelDatas[skill].UseNeedMoney;

        if (Item_0_IsSelect == true)
        {
            Item_0_IsSelect = false;
            Item_0_Select.enabled = false;
            PlayerMoney += price;
            PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        }
        else
        {
            // A refusal plays PlayGo(28) and returns before UpdateSkillBuyUI, leaving the display
            // as it was; an acceptance plays PlayGo(27).
            if(skill == 0 || price > PlayerMoney)
            {
                SoundManager.instance.PlayGo(28);
                Item_0_IsSelect = false;
                Item_0_Select.enabled = false;
                return;
            }
            SoundManager.instance.PlayGo(27);
            Item_0_IsSelect = true;
            Item_0_Select.enabled = true;
            PlayerMoney -= price;
            PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        }
        // Redraws the unselected slots against the new balance. After a debit, another slot whose
        // price now exceeds the balance turns grey, and after a refund it can become buyable
        // again.
        UpdateSkillBuyUI();
    }

    /// <summary>
    /// Same toggle as SelectItem_0, for slot 1 and cards[1].
    /// </summary>
    public void SelectItem_1()
    {
        int skill = PlayerDataComponent.SkillManagerData.AllSkill[cards[1]].NowLevel;//已經購買到幾級
        ObscuredInt price = SkillManagerComponent.AllSkillData[cards[1]].LevelDatas[skill].UseNeedMoney;

        if (Item_1_IsSelect == true)
        {
            Item_1_IsSelect = false;
            Item_1_Select.enabled = false;
            PlayerMoney += price;
            PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        }
        else
        {
            if (skill == 0 || price > PlayerMoney)
            {
                SoundManager.instance.PlayGo(28);
                Item_1_IsSelect = false;
                Item_1_Select.enabled = false;
                return;
            }
            SoundManager.instance.PlayGo(27);
            Item_1_IsSelect = true;
            Item_1_Select.enabled = true;
            PlayerMoney -= price;
            PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        }
        
        UpdateSkillBuyUI();
    }

    /// <summary>
    /// Same toggle as SelectItem_0, for slot 2 and cards[2].
    /// </summary>
    public void SelectItem_2()
    {
        int skill = PlayerDataComponent.SkillManagerData.AllSkill[cards[2]].NowLevel;//已經購買到幾級
        ObscuredInt price = SkillManagerComponent.AllSkillData[cards[2]].LevelDatas[skill].UseNeedMoney;

        if (Item_2_IsSelect == true)
        {
            Item_2_IsSelect = false;
            Item_2_Select.enabled = false;
            PlayerMoney += price;
            PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        }
        else
        {
            if (skill == 0 || price > PlayerMoney)
            {
                SoundManager.instance.PlayGo(28);
                Item_2_IsSelect = false;
                Item_2_Select.enabled = false;
                return;
            }
            SoundManager.instance.PlayGo(27);
            Item_2_IsSelect = true;
            Item_2_Select.enabled = true;
            PlayerMoney -= price;
            PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        }
        
        UpdateSkillBuyUI();
    }

    /// <summary>
    /// Redraws icons, prices and buffs from the current cards, levels and working balance. Selected
    /// slots are skipped entirely, so they keep their full-alpha look. Each lookup needs LevelDatas
    /// to have an entry at the skill's NowLevel.
    /// </summary>
    public void UpdateSkillBuyUI()//刷新
    {
        Item_0_Img.sprite = SkillManagerComponent.AllSkillData[cards[0]].SkillIcon;
        Item_1_Img.sprite = SkillManagerComponent.AllSkillData[cards[1]].SkillIcon;
        Item_2_Img.sprite = SkillManagerComponent.AllSkillData[cards[2]].SkillIcon;

        int skill0 = PlayerDataComponent.SkillManagerData.AllSkill[cards[0]].NowLevel;//已經購買到幾級
        int skill1 = PlayerDataComponent.SkillManagerData.AllSkill[cards[1]].NowLevel;
        int skill2 = PlayerDataComponent.SkillManagerData.AllSkill[cards[2]].NowLevel;

        int price0 = SkillManagerComponent.AllSkillData[cards[0]].LevelDatas[skill0].UseNeedMoney;
        int price1 = SkillManagerComponent.AllSkillData[cards[1]].LevelDatas[skill1].UseNeedMoney;
        int price2 = SkillManagerComponent.AllSkillData[cards[2]].LevelDatas[skill2].UseNeedMoney;

        float buff0 = SkillManagerComponent.AllSkillData[cards[0]].LevelDatas[skill0].AddBuff;
        float buff1 = SkillManagerComponent.AllSkillData[cards[1]].LevelDatas[skill1].AddBuff;
        float buff2 = SkillManagerComponent.AllSkillData[cards[2]].LevelDatas[skill2].AddBuff;
        if (Item_0_IsSelect == false)
        {
            // Greyed when the skill is unbought (level 0) or unaffordable: the price text alpha
            // drops to 0.5 and the overlay shows. The #,##0 format shows 1234 as 1,234.
            if (skill0 == 0 || price0 > PlayerMoney)
            {
                Item_0_Text.text = price0.ToString("#,##0");
                Color boxColor = Item_0_Text.color;
                boxColor.a = 0.5f;
                Item_0_CantBut.enabled = true;
                Item_0_Text.color = boxColor;
                // Skill 3's buff is shown as a plain count; every other skill's AddBuff gets a
                // percent sign, e.g. +25%.
                if (cards[0] == 3)
                {
                    Item_0_BuffText.text = "+" + buff0.ToString();
                }
                else
                {
                    Item_0_BuffText.text = "+" + buff0.ToString() + "%";
                }
            }
            else
            {
                Item_0_Text.text = price0.ToString("#,##0");
                if (cards[0] == 3)
                {
                    Item_0_BuffText.text = "+" + buff0.ToString();
                }
                else
                {
                    Item_0_BuffText.text = "+" + buff0.ToString() + "%";
                }

                Color boxColor = Item_0_Text.color;
                boxColor.a = 1f;
                Item_0_CantBut.enabled = false;
                Item_0_Text.color = boxColor;
            }
        }
        

        if (Item_1_IsSelect == false)
        {
            if (skill1 == 0 || price1 > PlayerMoney)
            {
                Item_1_Text.text = price1.ToString("#,##0");
                Color boxColor = Item_1_Text.color;
                boxColor.a = 0.5f;
                Item_1_CantBut.enabled = true;
                Item_1_Text.color = boxColor;
                if (cards[1] == 3)
                {
                    Item_1_BuffText.text = "+" + buff1.ToString();
                }
                else
                {
                    Item_1_BuffText.text = "+" + buff1.ToString() + "%";
                }
            }
            else
            {
                Item_1_Text.text = price1.ToString("#,##0");
                if (cards[1] == 3)
                {
                    Item_1_BuffText.text = "+" + buff1.ToString();
                }
                else
                {
                    Item_1_BuffText.text = "+" + buff1.ToString() + "%";
                }

                Color boxColor = Item_1_Text.color;
                boxColor.a = 1f;
                Item_1_CantBut.enabled = false;
                Item_1_Text.color = boxColor;
            }
        }
        

        if (Item_2_IsSelect == false)
        {
            if (skill2 == 0 || price2 > PlayerMoney)
            {
                Item_2_Text.text = price2.ToString("#,##0");
                Color boxColor = Item_2_Text.color;
                boxColor.a = 0.5f;
                Item_2_CantBut.enabled = true;
                Item_2_Text.color = boxColor;
                if (cards[2] == 3)
                {
                    Item_2_BuffText.text = "+" + buff2.ToString();
                }
                else
                {
                    Item_2_BuffText.text = "+" + buff2.ToString() + "%";
                }
            }
            else
            {
                Item_2_Text.text = price2.ToString("#,##0");
                if (cards[2] == 3)
                {
                    Item_2_BuffText.text = "+" + buff2.ToString();
                }
                else
                {
                    Item_2_BuffText.text = "+" + buff2.ToString() + "%";
                }

                Color boxColor = Item_2_Text.color;
                boxColor.a = 1f;
                Item_2_CantBut.enabled = false;
                Item_2_Text.color = boxColor;
            }
        }
       

        // The balance text is rewritten even when all three slots were skipped.
        PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
    }

    /// <summary>
    /// Drops all selections and reloads the working balance from MainData without refunding
    /// anything. This is consistent because the SelectItem debits only touched the local copy. It
    /// neither reshuffles nor redraws the slots.
    /// </summary>
    public void ResetSkillBuyValue()
    {
        Item_0_IsSelect = false;
        Item_0_Select.enabled = false;

        Item_1_IsSelect = false;
        Item_1_Select.enabled = false;

        Item_2_IsSelect = false;
        Item_2_Select.enabled = false;

        PlayerMoney = PlayerDataComponent.MainData.PlayerMoney;
        PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
    }

    /// <summary>
    /// Builds a new offer: reloads the balance, shuffles the indices and draws the first three.
    /// Selection flags and highlights are not cleared here, and each slot is drawn by affordability
    /// alone, so the display matches the flags only when none are set.
    /// </summary>
    public void SpawnSkillToBuyList()
    {
        PlayerMoney = PlayerDataComponent.MainData.PlayerMoney;
        PlayerMoneyText.text = PlayerMoney.ToString("#,##0");
        // Number of skill definitions; the offer below needs at least three.
        int skillNumber = SkillManagerComponent.AllSkillData.Count;//有幾種技能

        cards = new List<int>();

        for (int i = 0; i < skillNumber; i++)//先塞i進去List
        {
            cards.Add(i);
        }
        // Swaps each position with a random position anywhere in the list. Random.Range with int
        // bounds excludes the upper bound, so randomIndex is 0..Count-1. With four skills, i=0
        // swapping with 2 gives [2,1,0,3], and later iterations can move elements again.
        for(int i = 0; i < cards.Count; i++)//洗牌
        {
            int temp = cards[i];
            int randomIndex = Random.Range(0, cards.Count);
            cards[i] = cards[randomIndex];
            cards[randomIndex] = temp;
        }

        // Only the first three shuffled indices become the offered slots.
        Item_0_Img.sprite = SkillManagerComponent.AllSkillData[cards[0]].SkillIcon;
        Item_1_Img.sprite = SkillManagerComponent.AllSkillData[cards[1]].SkillIcon;
        Item_2_Img.sprite = SkillManagerComponent.AllSkillData[cards[2]].SkillIcon;

        int skill0 = PlayerDataComponent.SkillManagerData.AllSkill[cards[0]].NowLevel;//Cards存數字0~n,這三項存已經購買到幾級
        int skill1 = PlayerDataComponent.SkillManagerData.AllSkill[cards[1]].NowLevel;
        int skill2 = PlayerDataComponent.SkillManagerData.AllSkill[cards[2]].NowLevel;

        int price0 = SkillManagerComponent.AllSkillData[cards[0]].LevelDatas[skill0].UseNeedMoney;
        int price1 = SkillManagerComponent.AllSkillData[cards[1]].LevelDatas[skill1].UseNeedMoney;
        int price2 = SkillManagerComponent.AllSkillData[cards[2]].LevelDatas[skill2].UseNeedMoney;

        float buff0 = SkillManagerComponent.AllSkillData[cards[0]].LevelDatas[skill0].AddBuff;
        float buff1 = SkillManagerComponent.AllSkillData[cards[1]].LevelDatas[skill1].AddBuff;
        float buff2 = SkillManagerComponent.AllSkillData[cards[2]].LevelDatas[skill2].AddBuff;

        // Same greying rule and buff formatting as UpdateSkillBuyUI, applied to all three slots
        // without checking selection flags.
        if (skill0 == 0 || price0 > PlayerMoney)
        {
            Item_0_Text.text = price0.ToString("#,##0");
            Color boxColor = Item_0_Text.color;
            boxColor.a = 0.5f;
            Item_0_CantBut.enabled = true;
            Item_0_Text.color = boxColor;
            if(cards[0] == 3)
            {
                Item_0_BuffText.text = "+" + buff0.ToString();
            }
            else
            {
                Item_0_BuffText.text = "+" + buff0.ToString() + "%";
            }
            
        }
        else
        {
            Item_0_Text.text = price0.ToString("#,##0");
            if (cards[0] == 3)
            {
                Item_0_BuffText.text = "+" + buff0.ToString();
            }
            else
            {
                Item_0_BuffText.text = "+" + buff0.ToString() + "%";
            }
            Color boxColor = Item_0_Text.color;
            boxColor.a = 1f;
            Item_0_CantBut.enabled = false;
            Item_0_Text.color = boxColor;
        }

        if (skill1 == 0 || price1 > PlayerMoney)
        {
            Item_1_Text.text = price1.ToString("#,##0");
            Color boxColor = Item_1_Text.color;
            boxColor.a = 0.5f;
            Item_1_CantBut.enabled = true;
            Item_1_Text.color = boxColor;

            if (cards[1] == 3)
            {
                Item_1_BuffText.text = "+" + buff1.ToString();
            }
            else
            {
                Item_1_BuffText.text = "+" + buff1.ToString() + "%";
            }
            
        }
        else
        {
            Item_1_Text.text = price1.ToString("#,##0");
            if (cards[1] == 3)
            {
                Item_1_BuffText.text = "+" + buff1.ToString();
            }
            else
            {
                Item_1_BuffText.text = "+" + buff1.ToString() + "%";
            }
            Color boxColor = Item_1_Text.color;
            boxColor.a = 1f;
            Item_1_CantBut.enabled = false;
            Item_1_Text.color = boxColor;
        }

        if (skill2 == 0 || price2 > PlayerMoney)
        {
            Item_2_Text.text = price2.ToString("#,##0");
            Color boxColor = Item_2_Text.color;
            boxColor.a = 0.5f;
            Item_2_CantBut.enabled = true;
            Item_2_Text.color = boxColor;

            if (cards[2] == 3)
            {
                Item_2_BuffText.text = "+" + buff2.ToString();
            }
            else
            {
                Item_2_BuffText.text = "+" + buff2.ToString() + "%";
            }
            
        }
        else
        {
            Item_2_Text.text = price2.ToString("#,##0");
            if (cards[2] == 3)
            {
                Item_2_BuffText.text = "+" + buff2.ToString();
            }
            else
            {
                Item_2_BuffText.text = "+" + buff2.ToString() + "%";
            }
            Color boxColor = Item_2_Text.color;
            boxColor.a = 1f;
            Item_2_CantBut.enabled = false;
            Item_2_Text.color = boxColor;
        }
    }
}
