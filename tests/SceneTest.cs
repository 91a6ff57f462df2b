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
}
