/*
 * Checks single steps of a round: the pre-round skill shop and what each bought skill changes, the
 * countdown and belt, lives, and the three tap games together with the thirst meter. Each test
 * opens a level with Play, usually starts it with Begin, taps through Do and moves time with
 * scene.Wait. State is read from BeltControl, ClickScrollControl, ControlGameType2 and TeaControl
 * between steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
    [Fact]
    public void StartingALevelOpensTheShopWithThreeSkillsAndMarksItPlayed()
    {
        // Opening level 1 hides the main UI, offers three different skill icons and sets the dish
        // counter to 4. IsPlayOnce is already saved, as a new Scene shows.
        Scene scene = Play(1);
        BuySkillToGame shop = scene.Get<BuySkillToGame>();
        Assert.True(scene.Get<BeltControl>().BuySkillObj.activeInHierarchy);
        Assert.False(scene.Get<MainControl>().MainUIObj.activeSelf);
        Assert.Equal(3, new[] { shop.Item_0_Img.sprite, shop.Item_1_Img.sprite, shop.Item_2_Img.sprite }.Distinct().Count());
        Assert.Equal("4", scene.Get<BeltControl>().EatDishLessCountText.text);
        Assert.True(new Scene().Get<PlayerData>().LevelDesign.AllLevelInfo[1].IsPlayOnce);
    }

    [Fact]
    public void ShopReservesRefundsAndRefusesThenChargesTheSavedCoins()
    {
        // With every skill at level 4 and 2,000 coins, the first two picks leave 200. That is too
        // little for slot 2, so its pick is refused with Effect_28. Dropping slot 1 refunds 900,
        // giving 1,100, and slot 2 loses its unaffordable mark.
        Scene scene = Play(1, p => { p.SkillManagerData.AllSkill.ForEach(s => s.NowLevel = 4); p.MainData.PlayerMoney = 2000; });
        BuySkillToGame shop = scene.Get<BuySkillToGame>();
        Do(scene, "click BuySkillToGame.SelectItem_0", "click BuySkillToGame.SelectItem_1");
        Assert.Equal("200", shop.PlayerMoneyText.text);
        Assert.True(shop.Item_2_CantBut.enabled);
        Do(scene, "click BuySkillToGame.SelectItem_2");
        Assert.False(shop.Item_2_IsSelect);
        Assert.True(Playing(scene, "Effect_28"));
        Do(scene, "click BuySkillToGame.SelectItem_1");
        Assert.False(shop.Item_1_IsSelect);
        Assert.Equal("1,100", shop.PlayerMoneyText.text);
        Assert.False(shop.Item_2_CantBut.enabled);

        // Starting the round writes 1,100 to PlayerData. The belt shows slot 0's icon and leaves
        // slot 1 empty.
        Do(scene, "click BeltControl.BuySkillOverAndPlay");
        Assert.Equal(1100, (int)scene.Get<PlayerData>().MainData.PlayerMoney);
        BeltControl belt = scene.Get<BeltControl>();
        Assert.True(belt.BuySkill_0_Img.enabled);
        Assert.Same(shop.Item_0_Img.sprite, belt.BuySkill_0_Img.sprite);
        Assert.False(belt.BuySkill_1_Img.enabled);
    }

    [Fact]
    public void ShopRefusesASkillNotYetBought()
    {
        Scene scene = Play(1);
        // A skill at level 0 cannot be picked: coins stay at 20,000 and the slot is marked.
        Do(scene, "click BuySkillToGame.SelectItem_0");
        Assert.False(scene.Get<BuySkillToGame>().Item_0_IsSelect);
        Assert.Equal("20,000", scene.Get<BuySkillToGame>().PlayerMoneyText.text);
        Assert.True(scene.Get<BuySkillToGame>().Item_0_CantBut.enabled);
    }

    [Fact]
    public void EachBoughtSkillChangesItsRule()
    {
        Scene scene = Play(1, p => p.SkillManagerData.AllSkill.ForEach(s => s.NowLevel = 4));
        BuySkillToGame shop = scene.Get<BuySkillToGame>();
        BeltControl belt = scene.Get<BeltControl>();
        var seen = new System.Collections.Generic.HashSet<string>();
        // Rounds repeat, each buying all three offered skills, until all six icons are seen or 60
        // rounds pass. At level 4, the bought skills give ThirstValue 4.6 instead of 5, speed 180
        // instead of 200, LessDiskPercent 0.2, 4 lives, a money-double of 20, and timing areas of
        // 150 instead of 50.
        for (int round = 0; round < 60 && seen.Count < 6; round++)
        {
            scene.Get<PlayerData>().MainData.PlayerMoney = 20000;
            Do(scene, "click BeltControl.ReplayClick", "click BuySkillToGame.SelectItem_0", "click BuySkillToGame.SelectItem_1", "click BuySkillToGame.SelectItem_2", "click BeltControl.BuySkillOverAndPlay");
            string[] bought = { shop.Item_0_Img.sprite.name, shop.Item_1_Img.sprite.name, shop.Item_2_Img.sprite.name };
            seen.UnionWith(bought);
            Assert.Equal(bought.Contains("SkillIcon_Thirst") ? 4.6f : 5f, (float)belt.ThirstValue, 3);
            Assert.Equal(bought.Contains("SkillIcon_SlowBelt") ? 180f : 200f, belt.Speed);
            Assert.Equal(bought.Contains("SkillIcon_LessTaps") ? 0.2f : 0f, (float)belt.LessDiskPercent, 3);
            Assert.Equal(bought.Contains("SkillIcon_Lives") ? "4" : "0", belt.LifeValueText.text);
            Assert.Equal(bought.Contains("SkillIcon_Money") ? 20 : 0, (int)belt.SkillMoneyDoubleNumber);
            float area = bought.Contains("SkillIcon_Perfect") ? 150f : 50f;
            Assert.Equal(area, scene.Get<ClickScrollControl>().NowAreaValue);
            Assert.Equal(area, scene.Get<ControlGameType2>().NowAreaValue);
        }
        Assert.Equal(6, seen.Count);
    }

    [Fact]
    public void BeltWaitsForTheCountdownThenADishPassingTheEndIsLost()
    {
        Scene scene = Play(1);
        BeltControl belt = scene.Get<BeltControl>();
        // 2.5 seconds after starting, the belt is still at -450, and by 3.1 seconds it moves. A
        // dish enters at x 600. Past -300 it shows its second child and plays one pass sound, and
        // 1.5 seconds later the round is lost, leading to a 0-coin failed end screen.
        Do(scene, "click BeltControl.BuySkillOverAndPlay", "wait 2.5");
        Assert.Equal(-450f, belt.BeltObjs[0].transform.localPosition.x);
        Do(scene, "wait 0.6");
        Assert.True(belt.IsStartMove);
        GameObject dish = WaitForDish(scene);
        Assert.Equal(600f, dish.transform.localPosition.x, 0);
        while (dish.transform.localPosition.x > -300f) scene.Wait(Scene.Frame);
        Assert.True(dish.transform.GetChild(1).gameObject.activeSelf);
        Do(scene, "wait 0.1");
        Assert.Equal(1, scene.Get<SoundManager>().PassSource.Count(s => s.isPlaying));
        Do(scene, "wait 1.5");
        Assert.True(belt.NoEatFinishObj.activeSelf);
        Assert.False(belt.IsStartMove);
        Do(scene, "wait 2.1");
        Assert.True(belt.ENDM_FailedObj.activeSelf);
        Do(scene, "wait 3");
        Assert.True(belt.EndComputerObj.activeSelf);
        Do(scene, "wait 8");
        Assert.Equal("0", belt.TotalMoneyText.text);
        Assert.True(belt.End_FailedObj.activeSelf);
        Assert.False(belt.End_NewScoreObj.activeSelf);
        Assert.True(belt.End_NextToMainImage.enabled);
    }

    [Fact]
    public void ALifeIsSpentBeforeTheRoundIsLost()
    {
        Scene scene = Play(1);
        BeltControl belt = scene.Get<BeltControl>();
        Begin(scene);
        // With 2 lives, one missed dish costs a life and the round goes on.
        Do(scene, "click BeltControl.SetLifeValue 2");
        GameObject dish = WaitForDish(scene);
        while (dish.transform.GetChild(0).gameObject.activeSelf) scene.Wait(Scene.Frame);
        Assert.Equal("1", belt.LifeValueText.text);
        Assert.False(belt.NoEatFinishObj.activeSelf);
        Assert.True(belt.IsStartMove);
    }

    [Fact]
    public void TimingGameRatesEachTapByTheMarker()
    {
        Scene scene = Play(1);
        BeltControl belt = scene.Get<BeltControl>();
        ClickScrollControl timing = scene.Get<ClickScrollControl>();
        Begin(scene);
        GameObject dish = WaitForDish(scene);
        Assert.Equal(0, (int)Info(dish).ClickType);
        Do(scene, "click BeltControl.ClickBeltSusi " + dish.name);
        Assert.Equal("0 / 5", belt.ClickValue.text);
        // The marker is set by hand before each tap. Taps at x 0, 100, 200 and 300 make 16 points,
        // a best combo of 2 and one bad, and the tap at 300 is a miss that resets the combo. A tap
        // at x 10 then adds 10.
        foreach (float x in new[] { 0f, 100f, 200f, 300f })
        {
            timing.MoveItem.localPosition = new Vector3(x, 0f, 0f);
            Do(scene, "click BeltControl.ClickBigSusi");
        }
        Assert.Equal("4 / 5", belt.ClickValue.text);
        Assert.Equal(16, (int)belt.NowScore);
        Assert.Equal(2, (int)belt.MaxComboTime);
        Assert.Equal(0, timing.ComboCount);
        Assert.Equal("MissImage", timing.StatusImage.sprite.name);
        Assert.Equal(1, (int)belt.ClickTyoe_2_BadTime);
        timing.MoveItem.localPosition = new Vector3(10f, 0f, 0f);
        Do(scene, "click BeltControl.ClickBigSusi");
        Assert.Equal(26, (int)belt.NowScore);
        // After five taps the thirst is 25 with Stage_02 art. The fifth tap finishes the dish, so
        // its panel closes and the counter drops from 4 to 3.
        Assert.Equal(25f, scene.Get<TeaControl>().NowThirstValue);
        Assert.Equal("Stage_02", scene.Get<TeaControl>().ThirstImage.sprite.name);
        Do(scene, "wait 0.5");
        Assert.False(belt.ClickScrollAreaObj.activeSelf);
        Assert.Equal("3", belt.EatDishLessCountText.text);
    }

    [Fact]
    public void CrazyTapDishScoresEveryTapAndHalvesTheThirst()
    {
        Scene scene = Play(1);
        BeltControl belt = scene.Get<BeltControl>();
        Begin(scene);
        Eat(scene, WaitForDish(scene));
        GameObject dish = WaitForDish(scene);
        Assert.Equal(1, (int)Info(dish).ClickType);
        Do(scene, "click BeltControl.ClickBeltSusi " + dish.name);
        Assert.True(belt.CrazyClickObj.activeSelf);
        // Level 1's second dish needs 15 crazy taps. Each of the first 14 adds 5 points, 1 combo
        // and 2.5 thirst, and the 15th finishes the dish.
        int score = belt.NowScore;
        int combo = scene.Get<ClickScrollControl>().ComboCount;
        float thirst = scene.Get<TeaControl>().NowThirstValue;
        for (int i = 0; i < 14; i++) Do(scene, "click BeltControl.ClickBigSusi");
        Assert.Equal("14 / 15", belt.ClickValue.text);
        Assert.Equal(score + 70, (int)belt.NowScore);
        Assert.Equal(combo + 14, scene.Get<ClickScrollControl>().ComboCount);
        Assert.Equal(thirst + 14 * 2.5f, scene.Get<TeaControl>().NowThirstValue);
        GameObject next = WaitForDish(scene);
        Do(scene, "click BeltControl.ClickBigSusi");
        Assert.Equal(15, (int)belt.ClickTyoe_4_CrazyClickTime);
        Assert.False(belt.BigSuiImage.enabled);
        Assert.False(belt.CrazyClickObj.activeSelf);
        // Until the finished dish is counted, neither another dish nor another tap is taken.
        Do(scene, "click BeltControl.ClickBeltSusi " + next.name, "click BeltControl.ClickBigSusi", "wait 0.5");
        // The next dish keeps its tap count, and the counter reads 2 after two eaten dishes.
        Assert.NotEqual(0, (int)Info(next).ClickTime);
        Assert.Equal("2", belt.EatDishLessCountText.text);
    }

    [Fact]
    public void FlyingItemsAreGradedOldestFirstAndAMissedOneEndsTheCombo()
    {
        Scene scene = Play(2);
        BeltControl belt = scene.Get<BeltControl>();
        ControlGameType2 game = scene.Get<ControlGameType2>();
        Begin(scene);
        GameObject dish = WaitForDish(scene);
        Assert.Equal(2, (int)Info(dish).ClickType);
        Do(scene, "click BeltControl.ClickBeltSusi " + dish.name);
        Assert.True(game.Type2Obj.activeInHierarchy);
        while (game.MoveingItem.Count == 0 || game.MoveingItem[0].transform.localPosition.x > -440f) scene.Wait(Scene.Frame);
        // The oldest item, once past x -440, is rated perfect and starts a combo of 1. Letting the
        // next one fly off resets the combo. The loop then taps every 0.05 seconds, up to 200
        // times, until the panel closes.
        Do(scene, "click BeltControl.ClickBigSusi");
        Assert.Equal(1, (int)belt.ClickTyoe_0_PerfactTime);
        Assert.Equal(1, scene.Get<ClickScrollControl>().ComboCount);
        GameObject next = game.MoveingItem[0];
        while (game.MoveingItem.Contains(next)) scene.Wait(Scene.Frame);
        Assert.Equal(0, scene.Get<ClickScrollControl>().ComboCount);
        for (int i = 0; i < 200 && belt.ClickScrollAreaObjType2.activeSelf; i++) Do(scene, "click BeltControl.ClickBigSusi", "wait 0.05");
        Assert.False(belt.ClickScrollAreaObjType2.activeSelf);
        Do(scene, "wait 1");
        Assert.False(game.Type2Obj.activeSelf);
        Assert.Equal("4", belt.EatDishLessCountText.text);
    }

    [Fact]
    public void FlyingItemsAllMissedCloseOnceAndStopTheirMusic()
    {
        Scene scene = Play(2);
        BeltControl belt = scene.Get<BeltControl>();
        Begin(scene);
        GameObject dish = WaitForDish(scene);
        string left = belt.EatDishLessCountText.text;
        Do(scene, "click BeltControl.ClickBeltSusi " + dish.name);
        Assert.True(Playing(scene, "Music_15"));
        while (belt.ClickScrollAreaObjType2.activeSelf) scene.Wait(Scene.Frame);
        // Music_15 stops once every item is missed. A later tap and another second still take only
        // one dish off the counter.
        Assert.False(Playing(scene, "Music_15"));
        Do(scene, "click BeltControl.ClickBigSusi", "wait 1");
        Assert.Equal((int.Parse(left) - 1).ToString(), belt.EatDishLessCountText.text);
    }

    [Fact]
    public void FullThirstRefusesDishesUntilAGoodDrink()
    {
        Scene scene = Play(1);
        BeltControl belt = scene.Get<BeltControl>();
        TeaControl tea = scene.Get<TeaControl>();
        Begin(scene);
        GameObject dish = WaitForDish(scene);
        Do(scene, "click BeltControl.ClickBeltSusi " + dish.name);
        // Thirst at 90 plus five taps fills the meter to Stage_10, and the next dish cannot be
        // tapped. A drink at 0.5 only reaches Drink_2 and gets no good mark. A drink at 0.96
        // clears the thirst to 0 within 1.1 seconds, and the dish can be tapped again.
        tea.NowThirstValue = 90f;
        for (int i = 0; i < 5; i++) Do(scene, "click BeltControl.ClickBigSusi");
        Assert.True(tea.ThirstObj.activeSelf);
        Assert.Equal("Stage_10", tea.ThirstImage.sprite.name);
        Do(scene, "wait 0.5");
        GameObject second = WaitForDish(scene);
        Do(scene, "click BeltControl.ClickBeltSusi " + second.name);
        Assert.NotEqual(0, (int)Info(second).ClickTime);
        Do(scene, "click TeaControl.OnValueChanged 0.5");
        Assert.Equal("Drink_2", tea.DrinkCupImage.sprite.name);
        Assert.False(tea.GoodDrinkObj.activeSelf);
        Do(scene, "click TeaControl.OnValueChanged 0.96", "wait 1.1");
        Assert.False(tea.ThirstObj.activeSelf);
        Assert.Equal(0f, tea.NowThirstValue);
        Do(scene, "click BeltControl.ClickBeltSusi " + second.name);
        Assert.Equal(0, (int)Info(second).ClickTime);
    }
}
