using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with normal time and released buttons, and fails when the
/// game logs an error or an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Logs = new List<string>();
    readonly List<string> errors = new List<string>();
    readonly Application.LogCallback callback;

    protected GameTest()
    {
        SceneManager.LoadScene("Test");
        UnityEngine.Object.Destroy(ConsoliAds.Instance.gameObject);
        UnityEngine.Object.Destroy(NPBinding.Billing.gameObject);
        UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<PurchaseController>()?.gameObject);
        Time.timeScale = 1f;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        CrossPlatformInputManager.SetButtonUp("FireBullets");
        CrossPlatformInputManager.SetButtonUp("Special");
        callback = (message, stack, type) =>
        {
            Logs.Add(message);
            if (type != LogType.Log) errors.Add(message);
        };
        Application.logMessageReceived += callback;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= callback;
        Assert.Empty(errors);
    }

    /// <summary>The example's level, after its first frame.</summary>
    protected static LevelScene Level()
    {
        LevelScene scene = LevelScene.Build();
        Host.Frame();
        return scene;
    }

    /// <summary>An object with one component, as a scene would hold it.</summary>
    protected static T Spawn<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }
}
