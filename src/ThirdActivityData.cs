/*
 * Row type for the ThirdActivityData XML table, loaded through ConfigDataT, with an id and an
 * int-to-int Reward map.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThirdActivityData : ConfigDataT<ThirdActivityData>
{
	private const string CONFIG_PATH = "Data/XML/ThirdActivityData";
	public static readonly string fileName = CONFIG_PATH;

	public int id { get; set; }
   
	public Dictionary<int,int> Reward { get; set; }

}
