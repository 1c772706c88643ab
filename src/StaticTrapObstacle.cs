/*
 * Abstract trap base that adds nothing to TrapStabObsBase and only groups static traps.
 */
using UnityEngine;

public abstract class StaticTrapObstacle : TrapStabObsBase {

}
