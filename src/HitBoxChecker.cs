/*
 * Trigger for a role's melee hit box: when a collider tagged "Item" enters, the ObstacleBase on
 * that object takes 5 damage.
 */
using UnityEngine;




public class HitBoxChecker : MonoBehaviour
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
                item.BeAttack(5);
            }

            else
            {
                // If the collider's own object has no ObstacleBase, its direct parent is tried, so
                // an obstacle whose collider sits on a child still gets hit.
                if (col.transform.parent != null)
                {
                    if ((item = col.transform.parent.GetComponent<ObstacleBase>()) != null)
                    {
                        item.BeAttack(5);
                    }
                }

            }

        }

    }

    void OnTriggerExit(Collider col)
    {

    }
}
