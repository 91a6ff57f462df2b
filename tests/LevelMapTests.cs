/*
 * Checks the level-select screen against saved progress: which cards are locked, unlocked or
 * marked new, when the one-time unlock popup shows, when endless opens, and how taps move the
 * single selection. Each test sets PlayerData before opening the screen.
 */
using Xunit;

public class LevelMapTests : SceneTest
{
    [Fact]
    public void NewlyUnlockedLevelsShowThePopupUntilRevealedThenTheirCards()
    {
        Scene scene = Fresh();
        LevelSetting levels = scene.Get<LevelSetting>();
        // With UnlockLevelId 4, level 4 is the newly unlocked one. The popup shows its goal of 40
        // and payment of 2,500, card 4 opens, card 5 stays locked, and endless is playable.
        scene.Get<PlayerData>().LevelDesign.UnlockLevelId = 4;
        Do(scene, "click MainControl.OpenLevelSelectUI");
        Assert.True(levels.PlayUnlockAnimationObj.activeSelf);
        Assert.Equal("40", levels.PlayUnlock_GoalText.text);
        Assert.Equal("2,500", levels.PlayUnlock_PaymentText.text);
        Assert.True(levels.LevelDesign[4].UnLockObj.activeSelf);
        Assert.False(levels.LevelDesign[5].UnLockObj.activeSelf);
        Assert.True(levels.LevelDesign[5].LockObj.activeSelf);
        Assert.True(levels.InfintyBtn.interactable);

        // After 2.1 seconds the popup has closed. The restarted scene then opens the screen
        // without it, so the reveal happens only once.
        Do(scene, "wait 2.1");
        Assert.False(levels.PlayUnlockAnimationObj.activeSelf);
        Scene restarted = new Scene();
        levels = restarted.Get<LevelSetting>();
        Do(restarted, "click MainControl.OpenLevelSelectUI");
        Assert.False(levels.PlayUnlockAnimationObj.activeSelf);
        Level timed = levels.LevelDesign[4];
        Assert.Equal("40", timed.GoalText.text);
        Assert.True(timed.ClockImg.enabled);
        // Level 1 has a goal of 4 and no clock, and is still badged new because it was never
        // played.
        Assert.Equal("1,000", levels.LevelDesign[1].PaymentText.text);
        Assert.Equal("4", levels.LevelDesign[1].GoalText.text);
        Assert.False(levels.LevelDesign[1].ClockImg.enabled);
        Assert.True(levels.LevelDesign[1].NewImage.enabled);
    }

    [Fact]
    public void EndlessStaysLockedBelowLevelTwoAndPlayedLevelsLoseTheNewBadge()
    {
        Scene scene = Fresh();
        LevelSetting levels = scene.Get<LevelSetting>();
        PlayerData player = scene.Get<PlayerData>();
        // IsShowUnlock already set keeps the popup away, and IsPlayOnce clears level 1's new
        // badge.
        player.LevelDesign.UnlockLevelId = 1;
        player.LevelDesign.AllLevelInfo[1].IsShowUnlock = true;
        player.LevelDesign.AllLevelInfo[1].IsPlayOnce = true;
        Do(scene, "click MainControl.OpenLevelSelectUI");
        Assert.False(levels.InfintyBtn.interactable);
        Assert.True(levels.InfintyLockUI.enabled);
        Assert.False(levels.PlayUnlockAnimationObj.activeSelf);
        Assert.False(levels.LevelDesign[1].NewImage.enabled);
        Assert.False(levels.LevelDesign[2].UnLockObj.activeSelf);
    }

    [Fact]
    public void OneCardIsSelectedAtATimeAndASecondTapDeselects()
    {
        Scene scene = Fresh();
        LevelSetting levels = scene.Get<LevelSetting>();
        scene.Get<PlayerData>().LevelDesign.UnlockLevelId = 1;
        Do(scene, "click MainControl.OpenLevelSelectUI", "click LevelSetting.SelectLevel 0");
        Assert.Equal(0, levels.NowSelectLevelID);
        Assert.True(levels.StartButtonObj.activeSelf);
        // A tap on another card moves the highlight. Tapping the selected card again sets
        // NowSelectLevelID to -1 and swaps the start button for the select prompt.
        Do(scene, "click LevelSetting.SelectLevel 1");
        Assert.False(levels.LevelDesign[0].SelectImage.enabled);
        Assert.True(levels.LevelDesign[1].SelectImage.enabled);
        Do(scene, "click LevelSetting.SelectLevel 1");
        Assert.Equal(-1, levels.NowSelectLevelID);
        Assert.False(levels.StartButtonObj.activeSelf);
        Assert.True(levels.SelectLevelButtonObj.activeSelf);
        Do(scene, "click LevelSetting.SelectLevel 0", "click LevelSetting.DeSelectAll");
        Assert.Equal(-1, levels.NowSelectLevelID);
        Assert.False(levels.LevelDesign[0].SelectImage.enabled);
    }
}
