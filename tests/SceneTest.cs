using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene on saved data of the tests' own.</summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "eat-tests-" + Environment.ProcessId));
    }

    /// <summary>A new scene on fresh saved data.</summary>
    protected static Scene Fresh()
    {
        PlayerPrefs.DeleteAll();
        return new Scene();
    }

    /// <summary>Types each command into the scene; none may report an error.</summary>
    protected static void Do(Scene scene, params string[] commands)
    {
        foreach (string command in commands) Assert.Equal(string.Empty, scene.Run(command));
    }

    /// <summary>Whether a clip of that name is playing.</summary>
    protected static bool Playing(Scene scene, string clip)
    {
        return scene.Show().Contains("playing: " + clip + "\n");
    }

    /// <summary>Selects a level on fresh data (prepared first) and plays its movie: the shop opens.</summary>
    protected static Scene Play(int level, System.Action<PlayerData> prepare = null)
    {
        Scene scene = Fresh();
        prepare?.Invoke(scene.Get<PlayerData>());
        Do(scene, "click MainControl.OpenLevelSelectUI", "click LevelSetting.SelectLevel " + level, "click LevelSetting.PlayLevelMovie", "wait 3.1");
        return scene;
    }

    /// <summary>Leaves the shop and waits out the countdown.</summary>
    protected static void Begin(Scene scene)
    {
        Do(scene, "click BeltControl.BuySkillOverAndPlay", "wait 3.1");
    }

    /// <summary>Runs frames until a belt carries a dish; returns that belt.</summary>
    protected static GameObject WaitForDish(Scene scene, float seconds = 20f)
    {
        BeltControl belt = scene.Get<BeltControl>();
        for (float t = 0f; t < seconds; t += Scene.Frame)
        {
            GameObject found = belt.BeltObjs.FirstOrDefault(b => b.transform.GetChild(0).gameObject.activeSelf);
            if (found != null) return found;
            scene.Wait(Scene.Frame);
        }
        return null;
    }

    /// <summary>Taps the dish on that belt, then taps its game until it closes.</summary>
    protected static void Eat(Scene scene, GameObject dishBelt)
    {
        BeltControl belt = scene.Get<BeltControl>();
        Do(scene, "click BeltControl.ClickBeltSusi " + dishBelt.name);
        for (int i = 0; i < 400 && (belt.BigSuiImage.enabled || belt.ClickScrollAreaObj.activeSelf || belt.ClickScrollAreaObjType2.activeSelf); i++)
        {
            Do(scene, "click BeltControl.ClickBigSusi", "wait 0.05");
        }
        Do(scene, "wait 0.5");
    }
}
