/*
 * Bell pickup with PropsBase behaviour, plus a private tag and counter.
 */
using UnityEngine;

public class BellProp : PropsBase
{
    private const string TAG = "BellProp";
    private int Count = 0;
}
