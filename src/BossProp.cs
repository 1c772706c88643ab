/*
 * Pickup that carries a CreateBossId set in the Inspector.
 */
using UnityEngine;

public class BossProp : PropsBase
{
    [SerializeField]
    public int CreateBossId;
}
