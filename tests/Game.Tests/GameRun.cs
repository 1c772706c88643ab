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

    public GameRun()
    {
        Application.SetPersistentDataPath(SaveFolder);
        Restart();
    }

    /// <summary>
    /// Starts the game again on the same saved data.
    /// </summary>
    public void Restart()
    {
        FrameLoop.Reset();
        new GameObject("GameMain").AddComponent<GameMain>();
        FrameLoop.Step();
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
