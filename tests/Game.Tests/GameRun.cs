using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, with saved data in a fresh folder; Dispose destroys the start
/// object, which destroys the systems.
/// </summary>
public sealed class GameRun : IDisposable
{
    public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    public GameRun(bool withGuide = false)
    {
        Application.SetPersistentDataPath(SaveFolder);
        Restart(withGuide);
    }

    /// <summary>
    /// Starts the game again on the same saved data; from the menu unless the guide is asked for.
    /// </summary>
    public void Restart(bool withGuide = false)
    {
        FrameLoop.Reset();
        new GameObject("GameMain").AddComponent<GameMain>();
        if (!withGuide && !(GameStateManager.Instance.pCurrentGS is GSMain))
        {
            GameStateManager.Instance.ChangeGS<GSMain>();
        }
        FrameLoop.Step();
    }

    /// <summary>
    /// From the menu into the first pass, through the pass list; the role runs from 1.5 s on.
    /// </summary>
    public static void StartPass()
    {
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Press(KeyCode.Return);
    }

    /// <summary>
    /// The remote's key, down for one frame, as often as given.
    /// </summary>
    public static void Press(KeyCode key, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Input.Press(key);
            FrameLoop.Step();
        }
    }

    public void Dispose()
    {
        FrameLoop.Reset();
        if (Directory.Exists(SaveFolder))
        {
            Directory.Delete(SaveFolder, true);
        }
    }
}
