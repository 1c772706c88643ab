/*
 * Behaviour that holds only a private ItemBase reference and has no methods.
 */
using UnityEngine;




public class GetItemChecker : MonoBehaviour
{
    ItemBase item;




}
