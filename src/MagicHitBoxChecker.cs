/*
 * Trigger for a role's magic hit box: an entering "Item" collider's own ObstacleBase takes the
 * skillHurt of the RoleSkill row for GameData's UsingSkillId; nothing happens when that id has no
 * row.
 */
using UnityEngine;

public class MagicHitBoxChecker : MonoBehaviour
{
    ObstacleBase item;



    public void Init()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            if ((item = col.transform.GetComponent<ObstacleBase>()) != null)
            {
                if(ConfigDataT<RoleSkill>.dataMap.ContainsKey(GameData.Instance.UsingSkillId))
                {
                    item.BeAttack(ConfigDataT<RoleSkill>.dataMap[GameData.Instance.UsingSkillId].skillHurt);
                }
            }
        }

    }
}
