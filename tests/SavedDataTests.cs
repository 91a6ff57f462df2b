/*
 * Checks that progress written through PlayerData outlives the scene. A second Scene built without
 * clearing saved data reads the progress back, and the reset of each data group is saved as well.
 * Fresh clears the data first, so the 20000 seen after the restart is the first-start amount and
 * not a leftover.
 */
using Xunit;

public class SavedDataTests : SceneTest
{
    [Fact]
    public void ProgressSurvivesARestartAndResetBringsBackTheDataFile()
    {
        Scene scene = Fresh();
        PlayerData player = scene.Get<PlayerData>();
        player.MainData.HighScore = 1234;
        player.MainData.RollTime = 5;
        player.NickNameData.NowExp = 77;
        player.LevelDesign.UnlockLevelId = 3;
        player.LevelDesign.AllLevelInfo[2].IsPlayOnce = true;
        player.SkillManagerData.AllSkill[4].NowLevel = 6;

        // DeleteAll is not called here, so this scene loads what the first one stored.
        PlayerData restarted = new Scene().Get<PlayerData>();
        Assert.Equal(1234, (int)restarted.MainData.HighScore);
        Assert.Equal(20000, (int)restarted.MainData.PlayerMoney);
        Assert.Equal(5, (int)restarted.MainData.RollTime);
        Assert.Equal(77, (int)restarted.NickNameData.NowExp);
        Assert.Equal(3, (int)restarted.LevelDesign.UnlockLevelId);
        Assert.True(restarted.LevelDesign.AllLevelInfo[2].IsPlayOnce);
        Assert.Equal(6, (int)restarted.SkillManagerData.AllSkill[4].NowLevel);

        restarted.MainData.ResetAll();
        restarted.LevelDesign.ResetAll();
        restarted.SkillManagerData.ResetAll();
        restarted.NickNameData.Reset_NowExp();
        // The values after a reset differ per field: money goes to 0, but spins go to 1 and
        // language to 2.
        Assert.Equal(0, (int)restarted.MainData.PlayerMoney);
        Assert.Equal(1, (int)restarted.MainData.RollTime);
        Assert.Equal(2, (int)restarted.MainData.LanguageType);
        Assert.Equal(0, (int)restarted.LevelDesign.UnlockLevelId);
        Assert.False(restarted.LevelDesign.AllLevelInfo[2].IsPlayOnce);
        Assert.Equal(0, (int)restarted.SkillManagerData.AllSkill[4].NowLevel);
        Assert.Equal(0, (int)restarted.NickNameData.NowExp);
        // A third scene shows that the reset high score was stored too.
        Assert.Equal(0, (int)new Scene().Get<PlayerData>().MainData.HighScore);
    }
}
