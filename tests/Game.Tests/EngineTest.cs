using System;
using System.IO;
using UnityEngine;
using UnityHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, frame 0 and empty prefs in a folder of its own.</summary>
public abstract class EngineTest
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Engine.Quiet = true;
        Engine.ThrowOnError = true;
        Engine.Reset(DataPath);
        GlobalScript.playerId = string.Empty;
        // No battle result has asked for an interstitial yet.
        GlobalScript.onceintad = GlobalScript.multiad = false;
        // Nor has the server's setting for the client been read.
        ServerDataParser.showvideo = string.Empty;
    }

    protected static T Spawn<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    protected static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
        Assert.True((expected - actual).magnitude <= tolerance, $"expected {expected} but was ({actual.x}, {actual.y}, {actual.z})");
}
