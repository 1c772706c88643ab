/*
 * Role subclass with no members of its own; all behaviour comes from Role.
 */
using UnityEngine;



public class ShenmuApe : Role
{

}
