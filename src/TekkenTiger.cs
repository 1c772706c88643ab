/*
 * Role subclass whose Init override only forwards to Role.Init.
 */
using UnityEngine;



public class TekkenTiger : Role
{

    public override void Init(int roleId)
    {
        base.Init(roleId);


    }

}
