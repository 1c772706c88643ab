/*
 * Row type for the TaskData XML table, loaded through ConfigDataT, holding tip text, an icon name
 * and an int-to-int TaskGet map.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskData : ConfigDataT<TaskData>
{
	private const string CONFIG_PATH = "Data/XML/TaskData";
	public static readonly string fileName = CONFIG_PATH;

	public int id { get; set; }

    public string TaskTips { get; set; }
	
	public string TaskIcon { get; set; }

	public Dictionary<int,int> TaskGet { get; set; }

}
