/*
 * Checks the first-start screen and that the 20000 starting money is granted only once. A second
 * scene over the same saved data still holds 20000, which is shown as "20,000".
 */
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void FirstStartGivesTheGiftOnceAndShowsTheMainScreen()
    {
        Scene scene = Fresh();
        Assert.Equal("20,000", scene.Get<PlayerData>().MoneyInfoText.text);
        Assert.Equal("0", scene.Get<MainControl>().UpInfo_ScoreText.text);
        Assert.Equal("Rank_0", scene.Get<NickNameManager>().UpInfo_IconImg.sprite.name);
        Assert.Contains("MoneyInfoText \"20,000\"", scene.Show());

        Scene again = new Scene();
        Assert.Equal("20,000", again.Get<PlayerData>().MoneyInfoText.text);
        Assert.Equal(20000, (int)again.Get<PlayerData>().MainData.PlayerMoney);
    }
}
