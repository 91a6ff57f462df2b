/*
 * Checks the main-menu skill shop. Each card shows the current bonus, the next bonus and the price
 * for the saved level. Upgrading takes coins, saves the level and lets the in-round shop sell the
 * skill. After editing saved data, the first test calls UpdateItemMallUISkillData itself before it
 * reads the cards.
 */
using Xunit;

public class MallTests : SceneTest
{
    [Fact]
    public void MallShowsEachSkillAtItsSavedLevel()
    {
        Scene scene = Fresh();
        SkillData thirst = scene.Get<SkillManager>().AllSkillData[0];
        SkillData lives = scene.Get<SkillManager>().AllSkillData[3];
        // At level 0 the thirst card goes from +0% to +10% for 1,000 coins. Level 10 shows +100%
        // and the max mark in place of the upgrade button, so the card climbs 10% per level up to
        // 10.
        Assert.Equal("+0%", thirst.SkillUpValue_From.text);
        Assert.Equal("+10%", thirst.SkillUpValue_To.text);
        Assert.Equal("1,000", thirst.SkillUpValue_NeedMoney.text);
        Assert.Equal("+1", lives.SkillUpValue_To.text);
        Assert.True(thirst.LockBuyImg.enabled);
        Assert.Equal("Less thirst a tap", thirst.DescriptText.text);

        PlayerData player = scene.Get<PlayerData>();
        player.SkillManagerData.AllSkill[0].NowLevel = 10;
        // LanguageType 3 switches the description to its Japanese text.
        player.MainData.LanguageType = 3;
        scene.Get<SkillManager>().UpdateItemMallUISkillData();
        Assert.True(thirst.MaxObj.activeSelf);
        Assert.False(thirst.UpgrageBtnObj.activeSelf);
        Assert.Equal("+100%", thirst.SkillUpValue_From.text);
        Assert.False(thirst.LockBuyImg.enabled);
        Assert.Equal("のどが渇きにくい", thirst.DescriptText.text);
    }

    [Fact]
    public void UpgradeChargesThePriceRaisesTheSavedLevelAndTheShopAcceptsIt()
    {
        Scene scene = Fresh();
        PlayerData player = scene.Get<PlayerData>();
        Do(scene, "click MainControl.OpenItemMallUI");
        // Every skill is raised once and skill 0 twice. These seven upgrades cost 8,000 in all,
        // taking 20,000 down to 12,000, and skill 5 loses its lock mark.
        for (int i = 0; i < 6; i++) Do(scene, "click SkillManager.ClickUpgradeBtn " + i);
        Do(scene, "click SkillManager.ClickUpgradeBtn 0");
        Assert.Equal(12000, (int)player.MainData.PlayerMoney);
        Assert.Equal("12,000", player.MoneyInfoText.text);
        Assert.Equal(2, (int)player.SkillManagerData.AllSkill[0].NowLevel);
        Assert.Equal("+20%", scene.Get<SkillManager>().AllSkillData[0].SkillUpValue_From.text);
        Assert.False(scene.Get<SkillManager>().AllSkillData[5].LockBuyImg.enabled);

        Scene restarted = new Scene();
        Assert.Equal(2, (int)restarted.Get<PlayerData>().SkillManagerData.AllSkill[0].NowLevel);
        // The restarted scene still holds level 2 for skill 0, and its shop list, spawned by hand,
        // accepts a pick in slot 0.
        restarted.Get<BuySkillToGame>().SpawnSkillToBuyList();
        Do(restarted, "click BuySkillToGame.SelectItem_0");
        Assert.True(restarted.Get<BuySkillToGame>().Item_0_IsSelect);
    }

    [Fact]
    public void UpgradeIsRefusedWhenShortOrAtTheTop()
    {
        Scene scene = Fresh();
        PlayerData player = scene.Get<PlayerData>();
        // With 999 coins the upgrade is refused and Effect_28 plays. A skill at level 10 buys
        // nothing even with 50,000 coins, and no coins are taken.
        player.MainData.PlayerMoney = 999;
        Do(scene, "click SkillManager.ClickUpgradeBtn 1");
        Assert.Equal(0, (int)player.SkillManagerData.AllSkill[1].NowLevel);
        Assert.True(Playing(scene, "Effect_28"));

        player.MainData.PlayerMoney = 50000;
        player.SkillManagerData.AllSkill[2].NowLevel = 10;
        Do(scene, "click SkillManager.ClickUpgradeBtn 2");
        Assert.Equal(10, (int)player.SkillManagerData.AllSkill[2].NowLevel);
        Assert.Equal(50000, (int)player.MainData.PlayerMoney);
    }
}
