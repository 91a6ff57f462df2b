using System;
using System.IO;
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
}
