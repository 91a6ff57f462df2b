/*
 * Checks NickNameManager's rank screen: the buff texts per rank, the marks for the current and
 * next rank, the experience bar, and the upgrade that trades an experience threshold for a rank
 * and a coin bonus. Each test sets NickNameData before the screen opens.
 */
using Xunit;

public class RankTests : SceneTest
{
    [Fact]
    public void RankScreenShowsBuffsTheCurrentRankAndTheExperienceBar()
    {
        Scene scene = Fresh();
        NickNameManager nick = scene.Get<NickNameManager>();
        scene.Get<PlayerData>().NickNameData.NowExp = 40;
        Do(scene, "click MainControl.OpenNickNameUI");
        // At 40 experience the player is rank 0 with rank 1 marked as next. The bar runs from 0 to
        // 100, so the upgrade area stays hidden.
        Assert.Equal("10", nick.NickNameUIItems[2].PercentText.text);
        Assert.True(nick.NickNameUIItems[0].SelectImg.enabled);
        Assert.False(nick.NickNameUIItems[1].SelectImg.enabled);
        Assert.True(nick.NickNameUIItems[1].UnlockImg.enabled);
        Assert.Equal(0f, nick.NickUI_ExpSlider.minValue);
        Assert.Equal(100f, nick.NickUI_ExpSlider.maxValue);
        Assert.Equal(40f, nick.NickUI_ExpSlider.value);
        Assert.False(nick.CanUpArea.activeSelf);

        // Experience from a round's end is kept, also once it is past the bar.
        nick.ShowEndExpUpAnimation(90);
        // 40 + 90 + 90 = 220, so the bar's maximum of 100 caps nothing.
        nick.ShowEndExpUpAnimation(90);
        Assert.Equal(220, (int)scene.Get<PlayerData>().NickNameData.NowExp);
    }

    [Fact]
    public void UpgradeRaisesTheRankPaysTheBonusOfTheRankLeftAndIsSaved()
    {
        Scene scene = Fresh();
        NickNameManager nick = scene.Get<NickNameManager>();
        PlayerData player = scene.Get<PlayerData>();
        // 150 passes the threshold of 100, and the upgrade area offers rank 0's reward of 500.
        // After the click, NowLevel is 1 with a buff of 5, coins go from 20,000 to 20,500, and the
        // bar now starts at 100.
        player.NickNameData.NowExp = 150;
        Do(scene, "click MainControl.OpenNickNameUI");
        Assert.True(nick.CanUpArea.activeSelf);
        Assert.Equal("500", nick.RewardText.text);
        Do(scene, "click NickNameManager.ClickUpgradeBtn");
        Assert.Equal(1, (int)player.NickNameData.NowLevel);
        Assert.Equal(5, (int)player.NickNameData.NowAddBuff);
        Assert.True(nick.LevelUpAnimObj.activeSelf);
        Assert.Equal("Rank_0", nick.LevelUPIcon_Last.sprite.name);
        Assert.Equal("Rank_1", nick.LevelUPIcon_Next.sprite.name);
        Assert.Equal("Rank_1", nick.UpInfo_IconImg.sprite.name);
        Assert.Equal(20500, (int)player.MainData.PlayerMoney);
        Assert.Equal(100f, nick.NickUI_ExpSlider.minValue);

        // Too little experience for the next rank: nothing changes.
        Do(scene, "click NickNameManager.ClickUpgradeBtn");
        Assert.Equal(1, (int)player.NickNameData.NowLevel);
        // A new Scene reading rank 1 shows that the first upgrade was saved.
        Assert.Equal(1, (int)new Scene().Get<PlayerData>().NickNameData.NowLevel);
    }

    [Fact]
    public void TopRankCannotBeRaised()
    {
        Scene scene = Fresh();
        PlayerData player = scene.Get<PlayerData>();
        // Rank 4 is the top, so 5,000 experience cannot raise it, no coins are paid, and the
        // upgrade area stays hidden.
        player.NickNameData.NowLevel = 4;
        player.NickNameData.NowExp = 5000;
        Do(scene, "click MainControl.OpenNickNameUI", "click NickNameManager.ClickUpgradeBtn");
        Assert.Equal(4, (int)player.NickNameData.NowLevel);
        Assert.Equal(20000, (int)player.MainData.PlayerMoney);
        Assert.False(scene.Get<NickNameManager>().CanUpArea.activeSelf);
    }
}
