/*
 * Bigger pickup that keeps the PropsBase pickup behaviour as it is.
 */
using UnityEngine;

public class BiggerProp : PropsBase
{
}
