/*
 * Checks that MainControl's menu buttons show one panel at a time with the matching top bar, and
 * where the skill panel and the intro movie are placed.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuButtonsSwitchThePanels()
    {
        Scene scene = Fresh();
        MainControl main = scene.Get<MainControl>();
        // Every panel opened here swaps the score bar for a back bar. The logo sprite is null
        // while the level list is open and is LOGO3 again after BackToMainUI.
        Do(scene, "click MainControl.OpenItemMallUI");
        Assert.True(main.ItemMallObj.activeSelf);
        Assert.True(main.UpInfo_BackObj.activeSelf);
        Assert.False(main.MainInfoObj.activeSelf);
        Assert.False(main.UpInfo_ScoreObj.activeSelf);

        Do(scene, "click MainControl.OpenLevelSelectUI");
        Assert.True(main.LevelSelectObj.activeSelf);
        Assert.False(main.ItemMallObj.activeSelf);
        Assert.True(main.UpInfo_ScoreObj.activeSelf);
        Assert.Null(main.LogoImage.sprite);

        Do(scene, "click MainControl.OpenBetRollUI");
        Assert.True(main.BetRollObj.activeSelf);
        Do(scene, "click MainControl.OpenNickNameUI");
        Assert.True(main.NickNameUIObj.activeSelf);
        Assert.False(main.BetRollObj.activeSelf);
        Assert.False(main.LevelSelectObj.activeSelf);

        Do(scene, "click MainControl.BackToMainUI");
        Assert.True(main.MainInfoObj.activeSelf);
        Assert.False(main.NickNameUIObj.activeSelf);
        Assert.False(main.UpInfo_BackObj.activeSelf);
        Assert.Equal("LOGO3", main.LogoImage.sprite.name);
    }

    [Fact]
    public void SkillPanelSitsAtZeroOnTheMainScreenAnd75InPlay()
    {
        Scene scene = Fresh();
        MainControl main = scene.Get<MainControl>();
        Do(scene, "click MainControl.OpenSkillDescriptUI");
        Assert.True(main.SkillDescriptObj.activeSelf);
        Assert.Equal(0f, main.SkillDescriptObj.transform.localPosition.y);
        // With MainUIObj hidden, as it is during a round, the panel opens at y 75 instead of 0.
        main.MainUIObj.SetActive(false);
        Do(scene, "click MainControl.OpenSkillDescriptUI");
        Assert.Equal(75f, main.SkillDescriptObj.transform.localPosition.y);
    }

    [Fact]
    public void MainMovieIsPlacedUnderTheCanvasAndMenuArtReloads()
    {
        Scene scene = Fresh();
        MainControl main = scene.Get<MainControl>();
        Do(scene, "click MainControl.SeeMainMovie");
        // The movie clone is found by name and checked for the scene root as parent, x 0 and unit
        // scale.
        Transform movie = GameObject.Find("StartMovie(Clone)").transform;
        Assert.Same(scene.Root.transform, movie.parent);
        Assert.Equal(0f, movie.localPosition.x);
        Assert.Equal(1f, movie.localScale.y);

        // DelayToUnload, run after leaving the menu, puts the player art back.
        Do(scene, "click MainControl.OpenLevelSelectUI", "click MainControl.DelayToUnload");
        Assert.Equal("Player", main.MainPlayerImage.sprite.name);
    }
}
