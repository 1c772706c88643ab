/// <summary>
/// 3D怪物逻辑: the logic (ML_3DNoob, ML_3DMove, ML_3DTriggerMove) that a Monster3D runs.
/// </summary>
public enum EMONSTER3D_LOGIC
{
    Noob,
    Move,
    TriggerMove,
}
