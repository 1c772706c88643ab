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
        FrameLoop.Reset();
        Application.SetPersistentDataPath(SaveFolder);
        new GameObject("GameMain").AddComponent<GameMain>();
        FrameLoop.Step();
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
