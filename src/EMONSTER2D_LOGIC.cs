/// <summary>
/// 2D怪物逻辑: the logic (ML_Noob, ML_Move, ML_TriggerMove) that a Monster2D runs.
/// </summary>
public enum EMONSTER2D_LOGIC
{
    Noob,
    Move,
    TriggerMove,
}
