/*
 * Row type for the SecondActivityData XML table, loaded through ConfigDataT, with an id and an
 * int-to-int Reward map.
 */
using System.Collections.Generic;
using UnityEngine;

public class SecondActivityData : ConfigDataT<SecondActivityData>
{
	private const string CONFIG_PATH = "Data/XML/SecondActivityData";
	public static readonly string fileName = CONFIG_PATH;

	public int id { get; set; }
   
	public Dictionary<int,int> Reward { get; set; }

}
