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

    protected static BeltInformation Info(GameObject belt) { return belt.GetComponent<BeltInformation>(); }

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

    /// <summary>Runs frames until a belt carries a dish; returns the belt of the dish nearest the end.</summary>
    protected static GameObject WaitForDish(Scene scene, float seconds = 20f)
    {
        BeltControl belt = scene.Get<BeltControl>();
        for (float t = 0f; t < seconds; t += Scene.Frame)
        {
            GameObject found = belt.BeltObjs.Where(b => b.transform.GetChild(0).gameObject.activeSelf).OrderBy(b => b.transform.localPosition.x).FirstOrDefault();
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
        ControlGameType2 items = scene.Get<ControlGameType2>();
        for (int i = 0; i < 400 && (belt.BigSuiImage.enabled || belt.ClickScrollAreaObj.activeSelf || belt.ClickScrollAreaObjType2.activeSelf); i++)
        {
            // Flying items are tapped as they near the mouth: every tap adds thirst.
            if (!belt.ClickScrollAreaObjType2.activeSelf) Do(scene, "click BeltControl.ClickBigSusi");
            else if (items.MoveingItem.Count > 0 && items.MoveingItem[0].transform.localPosition.x < -400f) Do(scene, "click BeltControl.ClickBigSusi", "wait 0.05");
            else Do(scene, "wait 0.05");
        }
        // A flying-item game closes 0.5 s after its last tap, and belt taps reopen 0.45 s after that.
        Do(scene, "wait 1");
        if (scene.Get<TeaControl>().ThirstObj.activeSelf) Do(scene, "click TeaControl.OnValueChanged 0.96", "wait 1.1");
    }
}
