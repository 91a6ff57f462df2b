/*
 * Tests the prize wheel through scene clicks. The tests cover buying spins with money, getting a
 * spin from an ad, a timed spin that shows its prize before paying it, and the weighted random
 * pick. Each test starts from fresh data, which holds one spin and 20000 money.
 */
using GameDataEditor;
using Xunit;

public class WheelTests : SceneTest
{
    [Fact]
    public void BuyingASpinCostsThreeThousandAndIsRefusedWhenShort()
    {
        Scene scene = Fresh();
        SceneTurntable wheel = scene.Get<SceneTurntable>();
        PlayerData player = scene.Get<PlayerData>();
        Do(scene, "click MainControl.OpenBetRollUI", "click SceneTurntable.RefreshRollValue");
        Assert.Equal("1", wheel.LessPlayRollTimeText.text);
        Assert.Equal("3,000", wheel.BuyTimeMoneyTimeText.text);
        Do(scene, "click SceneTurntable.BuyTime");
        Assert.Equal(17000, (int)player.MainData.PlayerMoney);
        Assert.Equal("2", wheel.LessPlayRollTimeText.text);

        // This is one short of the 3000 price. The purchase is refused with money and spins
        // unchanged, and a refresh then disables the buy button.
        player.MainData.PlayerMoney = 2999;
        Do(scene, "click SceneTurntable.BuyTime");
        Assert.Equal(2999, (int)player.MainData.PlayerMoney);
        Assert.Equal(2, (int)player.MainData.RollTime);
        Do(scene, "click SceneTurntable.RefreshRollValue");
        Assert.False(wheel.BuyTimeBtn.interactable);
    }

    [Fact]
    public void AWatchedAdAddsASpin()
    {
        Scene scene = Fresh();
        Do(scene, "click MainControl.ShowAd");
        Assert.Equal(2, (int)scene.Get<PlayerData>().MainData.RollTime);
        Assert.Equal("2", scene.Get<SceneTurntable>().LessPlayRollTimeText.text);
    }

    [Fact]
    public void ASpinTurnsTheNeedleIntoThePrizeAndPaysAfterTheDisplay()
    {
        Scene scene = Fresh();
        SceneTurntable wheel = scene.Get<SceneTurntable>();
        PlayerData player = scene.Get<PlayerData>();
        // The spin uses up the only spin and locks the back and start buttons until the payout.
        Do(scene, "click MainControl.OpenBetRollUI", "click SceneTurntable.ClickUIButton StartBtnObj");
        Assert.Equal(0, (int)player.MainData.RollTime);
        Assert.False(wheel.BackBtn.interactable);
        Assert.False(wheel.StartBtnObj.activeSelf);

        Do(scene, "wait 2.6");
        Assert.True(wheel.WinMoneyObj.activeSelf);
        // The shown text is the prize's name, which also parses as its money amount. The needle's
        // z angle must lie in that prize's min to max range, offset by -2880.
        GDEAwardDataData prize = player.AwardDatas.AwardList.Find(a => a.name == wheel.WinMoneyText.text);
        float stop = wheel.needle.transform.localEulerAngles.z;
        Assert.InRange(stop, -2880f + prize.min, -2880f + prize.max);
        Assert.Equal(20000, (int)player.MainData.PlayerMoney);

        // The money is paid only after a further 1.6 s, not when the prize appears.
        Do(scene, "wait 1.6");
        Assert.Equal(20000 + int.Parse(prize.name), (int)player.MainData.PlayerMoney);
        Assert.True(wheel.BackBtn.interactable);
        Assert.True(wheel.StartBtnObj.activeSelf);

        // No spins left: nothing happens.
        Do(scene, "click SceneTurntable.ClickUIButton StartBtnObj");
        Assert.True(wheel.StartBtnObj.activeSelf);
        Assert.Equal(0, (int)player.MainData.RollTime);
    }

    [Fact]
    public void WeightedPickNeverLandsOnAZeroWeight()
    {
        // Only index 2 has a weight, so all fifty draws must return 2.
        for (int i = 0; i < 50; i++) Assert.Equal(2, RandomController.GetInstance().GetRanking(new[] { 0f, 0f, 0.5f, 0f }));
    }
}
