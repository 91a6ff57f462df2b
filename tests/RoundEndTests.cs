/*
 * Plays whole rounds through to their ends: a scripted level, random, timed and endless levels,
 * pause and replay, and the tutorial's stops. Play takes a level and an optional edit of
 * PlayerData, and Begin starts the round. The tests then move time with scene.Wait and Do, find
 * dishes as they show up, and read BeltControl and the PlayerData that the end tally writes.
 * Placed records the order of dishes on levels whose list is not read in advance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundEndTests : SceneTest
{
    [Fact]
    public void ScriptedDishesComeInOrderAndTheLastCashWinsWithTheFullTally()
    {
        // A rank buff of 10 and a money-double of 20 are set so that both end-tally bonuses can be
        // checked.
        Scene scene = Play(1, p => p.NickNameData.NowAddBuff = 10);
        BeltControl belt = scene.Get<BeltControl>();
        PlayerData player = scene.Get<PlayerData>();
        Begin(scene);
        belt.IsSkillMoneyDouble = true;
        belt.SkillMoneyDoubleNumber = 20;
        // Level 1's dishes arrive in the order of its LevelSettnig entries, each carrying that
        // entry's type and tap count. Once all are eaten, the counter reads 0 and a last-cash dish
        // of type -1 follows.
        foreach (DishSetting entry in scene.Get<LevelSetting>().LevelDesign[1].LevelSettnig)
        {
            GameObject dish = WaitForDish(scene);
            Assert.Equal(entry.Type, (int)Info(dish).ClickType);
            Assert.Equal(entry.ClickCount, (int)Info(dish).ClickTime);
            Eat(scene, dish);
        }
        Assert.Equal("0", belt.EatDishLessCountText.text);
        GameObject last = WaitForDish(scene);
        Assert.Equal(-1, (int)Info(last).ClickType);
        Assert.Equal("LastCashSprite", last.transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Score and perfect count are read before the last-cash tap so the tally can be compared
        // with them.
        int score = belt.NowScore;
        int perfect = belt.ClickTyoe_0_PerfactTime + belt.ClickTyoe_4_CrazyClickTime;
        Do(scene, "click BeltControl.ClickBeltSusi " + last.name);
        Assert.True(belt.EatFinishObj.activeSelf);
        Do(scene, "wait 4.1");
        Assert.True(belt.ENDM_SuccessObj.activeSelf);
        // Success unlocks level 2 before the 15-second tally has run.
        Assert.Equal(2, (int)player.LevelDesign.UnlockLevelId);
        Do(scene, "wait 15");
        // The buff of 10 adds 10% of the score, truncated: a score of 123 ends as 123 + 12 = 135.
        // Experience gets the unbuffed score, while both high-score records get the buffed one.
        int final = score + (int)(score * 0.1f);
        Assert.Equal(perfect.ToString(), belt.New_PerfaceClick_Text.text);
        Assert.Equal(final.ToString(), belt.TotalScoreText.text);
        // 1,200 matches level 1's payment of 1,000 raised by 20 percent, which takes 20,000 to
        // 21,200.
        Assert.Equal("1200", belt.TotalMoneyText.text);
        Assert.Equal(21200, (int)player.MainData.PlayerMoney);
        Assert.Equal(final, (int)player.MainData.HighScore);
        Assert.True(belt.End_NewScoreObj.activeSelf);
        Assert.True(belt.End_SuccessObj.activeSelf);
        Assert.Equal(score, (int)player.NickNameData.NowExp);
        Assert.Equal(final, belt.FDGameServiceomponent.Best["HighScore"]);
        Assert.True(belt.End_NextToMainImage.enabled);

        // Back on the menu, the bars show the new values with thousands separators, and a new
        // Scene still has level 2 unlocked.
        Do(scene, "click MainControl.GameOverAndBackToMain");
        Assert.True(scene.Get<MainControl>().MainInfoObj.activeInHierarchy);
        Assert.False(scene.Get<MainControl>().GameUIObj.activeSelf);
        Assert.Equal("21,200", player.MoneyInfoText.text);
        Assert.Equal(final.ToString("#,##0"), scene.Get<MainControl>().UpInfo_ScoreText.text);
        Assert.Equal(2, (int)new Scene().Get<PlayerData>().LevelDesign.UnlockLevelId);
    }

    /// <summary>Runs frames and lists the types of the dishes placed, up to the last-cash dish.</summary>
    static List<int> Placed(Scene scene, float seconds, System.Action<GameObject> each = null)
    {
        // A belt counts as just loaded when its x grew during the frame, meaning it jumped back to
        // the start of the row, and its first child is shown. The loop also stops once type -1 is
        // seen or the belt stops.
        BeltControl belt = scene.Get<BeltControl>();
        List<int> types = new List<int>();
        for (float t = 0f; t < seconds && !types.Contains(-1) && belt.IsStartMove; t += Scene.Frame)
        {
            float[] before = belt.BeltObjs.Select(b => b.transform.localPosition.x).ToArray();
            scene.Wait(Scene.Frame);
            // A dish is placed on a belt as it rejoins the row at the start.
            foreach (GameObject dish in belt.BeltObjs.Where((b, i) => b.transform.localPosition.x > before[i] && b.transform.GetChild(0).gameObject.activeSelf))
            {
                types.Add(Info(dish).ClickType);
                each?.Invoke(dish);
            }
        }
        return types;
    }

    [Fact]
    public void RandomLevelPlacesAsManyDishesAsItsEntries()
    {
        Scene scene = Play(3);
        Begin(scene);
        // With 99 lives, misses cannot end the round while Placed watches. Level 3 places six
        // dishes of types 0 to 2, then the last-cash dish as the seventh.
        Do(scene, "click BeltControl.SetLifeValue 99");
        List<int> types = Placed(scene, 120f);
        Assert.Equal(7, types.Count);
        Assert.Equal(-1, types[6]);
        Assert.All(types.Take(6), type => Assert.InRange(type, 0, 2));
    }

    [Fact]
    public void TimedLevelPlacesDishesInFiveSecondWindowsAndLosesWhenTimeRunsOut()
    {
        Scene scene = Play(4);
        BeltControl belt = scene.Get<BeltControl>();
        // Level 4 runs a 40-second clock. The callback checks that each dish is placed on a
        // multiple of 5 seconds left. The last-cash dish comes at 10 seconds left, and reaching 0
        // loses the round.
        Assert.Equal("40", belt.TimeText.text);
        Begin(scene);
        Do(scene, "click BeltControl.SetLifeValue 99");
        Do(scene, "wait 5");
        Assert.Equal("35", belt.TimeText.text);
        List<int> types = Placed(scene, 40f, dish => Assert.Equal(0, int.Parse(belt.TimeText.text) % 5));
        Assert.Equal(-1, types.Last());
        Assert.Equal("10", belt.TimeText.text);
        Do(scene, "wait 10");
        Assert.Equal("0", belt.TimeText.text);
        Assert.True(belt.NoEatFinishObj.activeSelf);
        Do(scene, "wait 2");
        Assert.True(belt.ENDM_FailedObj.activeSelf);
    }

    [Fact]
    public void EndlessLevelPlacesDishesWithoutEndAndPaysNoCoins()
    {
        // Endless needs UnlockLevelId 2. Three missed dishes spend the 3 lives, and the tally then
        // pays no coins and adds no experience.
        Scene scene = Play(5, p => p.LevelDesign.UnlockLevelId = 2);
        BeltControl belt = scene.Get<BeltControl>();
        Begin(scene);
        Assert.Equal("∞", belt.EatDishLessCountText.text);
        Do(scene, "click BeltControl.SetLifeValue 3");
        for (int i = 0; i < 3; i++)
        {
            GameObject dish = WaitForDish(scene, 60f);
            Assert.InRange((int)Info(dish).ClickType, 0, 2);
            while (dish.transform.GetChild(0).gameObject.activeSelf) scene.Wait(Scene.Frame);
        }
        Do(scene, "wait 15");
        Assert.Equal("----", belt.TotalMoneyText.text);
        Assert.Equal(20000, (int)scene.Get<PlayerData>().MainData.PlayerMoney);
        Assert.Equal(0, (int)scene.Get<PlayerData>().NickNameData.NowExp);
    }

    [Fact]
    public void PauseFreezesTheBeltAndTheClockAndReplayReopensTheShop()
    {
        Scene scene = Play(4);
        BeltControl belt = scene.Get<BeltControl>();
        // While paused, neither belt 3 nor the clock moves for two seconds, and ClickStartBtn
        // starts both again.
        Do(scene, "click BeltControl.BuySkillOverAndPlay", "click BeltControl.ClickPauseBtn");
        Assert.True(belt.PauseBtn.activeSelf);
        Do(scene, "wait 3.1", "click BeltControl.ClickPauseBtn");
        Assert.True(belt.StartBtn.activeSelf);
        float x = belt.BeltObjs[3].transform.localPosition.x;
        string time = belt.TimeText.text;
        Do(scene, "wait 2");
        Assert.Equal(x, belt.BeltObjs[3].transform.localPosition.x);
        Assert.Equal(time, belt.TimeText.text);
        Do(scene, "click BeltControl.ClickStartBtn", "wait 1");
        Assert.NotEqual(x, belt.BeltObjs[3].transform.localPosition.x);

        // ReplayClick reopens the shop and resets the round: the belt is stopped, the clock is
        // back at 40, and belt 0 is at its start x of -450.
        Do(scene, "click BeltControl.ReplayClick");
        Assert.True(belt.BuySkillObj.activeSelf);
        Assert.False(belt.IsStartMove);
        Assert.Equal("40", belt.TimeText.text);
        Assert.Equal(-450f, belt.BeltObjs[0].transform.localPosition.x);
    }

    [Fact]
    public void TutorialStopsTheBeltForTheHandThePanelsAndTheDrink()
    {
        // Level 0 is the tutorial. 2.4 seconds after the first dish appears, the belt stops with
        // the hand attached to that dish. Each tap type then shows a panel that keeps the belt
        // stopped until its Over button is clicked.
        Scene scene = Play(0);
        BeltControl belt = scene.Get<BeltControl>();
        Begin(scene);
        GameObject first = WaitForDish(scene);
        Do(scene, "wait 2.4");
        Assert.False(belt.IsStartMove);
        Assert.True(belt.TeachClickObj.activeSelf);
        Assert.Same(first.transform, belt.TeachClickObj.transform.parent);
        Do(scene, "click BeltControl.ClickBeltSusi " + first.name);
        Assert.False(belt.TeachClickObj.activeSelf);
        Assert.True(belt.Teach_Type_0.activeSelf);
        Assert.False(belt.IsStartMove);
        Do(scene, "click BeltControl.Teach_Type_0_Over");
        Assert.True(belt.IsStartMove);
        for (int i = 0; i < 3; i++) Do(scene, "click BeltControl.ClickBigSusi");
        Do(scene, "wait 0.5");

        GameObject second = WaitForDish(scene);
        Do(scene, "click BeltControl.ClickBeltSusi " + second.name, "wait 1");
        Assert.True(belt.Teach_Type_2.activeSelf);
        // The flying items only start once the type 2 panel is dismissed.
        Assert.Empty(scene.Get<ControlGameType2>().MoveingItem);
        Do(scene, "click BeltControl.Teach_Type_2_Over", "wait 0.1");
        Assert.NotEmpty(scene.Get<ControlGameType2>().MoveingItem);
        Eat(scene, second);

        GameObject third = WaitForDish(scene);
        Do(scene, "click BeltControl.ClickBeltSusi " + third.name);
        // Thirty taps fill the thirst, which stops the belt behind the drink panel until
        // Teach_Drink.
        for (int i = 0; i < 30; i++) Do(scene, "click BeltControl.ClickBigSusi");
        Assert.True(belt.Teach_DrinkObj.activeSelf);
        Assert.True(scene.Get<TeaControl>().ThirstObj.activeSelf);
        Assert.False(belt.IsStartMove);
        Do(scene, "click BeltControl.Teach_Drink");
        Assert.True(belt.IsStartMove);
    }
}
