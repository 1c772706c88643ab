using System.Collections.Generic;

/// <summary>
/// 全局配置: one record of settings, filled by GameCommand.GetGameGlobalData at start.
/// </summary>
public class GameGlobalData
{
    public static readonly string fileName = "Data/XML/GameGlobalData";

    public float flySprintHeight { get; set; }
    public float flySprintSpeed { get; set; }
    /// <summary>
    /// The sections that the endless road is made of, picked at random after the first.
    /// </summary>
    public List<int> endlessSections { get; set; }
    /// <summary>
    /// How fast a role runs on the road.
    /// </summary>
    public float runSpeed { get; set; }
    public float magicwandPropScoperadius { get; set; }
    /// <summary>
    /// How near a prop must be for the magnet to take it.
    /// </summary>
    public float magnetRadius { get; set; }
    public int openRebornUITm { get; set; }
    public string skillPropAddString { get; set; }
    public int useGameInsidePackage { get; set; }
}
