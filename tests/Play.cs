using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays in a new scene, built as the example builds it, with empty saves.</summary>
public abstract class Play
{
    protected static readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "program-tests-prefs-" + System.Environment.ProcessId + ".json");

    protected Play()
    {
        File.Delete(PrefsPath);
        Engine.Reset(PrefsPath);
        Scene.Build();
        Engine.Tick(1f / 60f);
    }

    protected static T Find<T>(string path) where T : Component
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        return GameObject.Find(parts[0]).transform.Find(parts[1]).GetComponent<T>();
    }
}
