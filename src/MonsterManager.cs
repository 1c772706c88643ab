/*
 * Tracks live monsters and dropped items, updates them each late update, and hides, shows, kills
 * or recycles them as a group. Passes over the lists run between BeginUpdate and EndUpdate. During
 * such a pass, unregister calls only queue the object, and EndUpdate removes queued objects
 * afterwards, so no loop sees a list shrink under it. Each late update recycles items outside a
 * 300-unit window from the camera's x. Every remaining object gets its update plus its offset from
 * the running role.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 怪物管理员
/// </summary>
public class MonsterManager : SystemBase
{
	//正在刷新的时候不清理无效对象，以免引起错误	
	private bool mIsUpdate = false;
	
	List<MonsterBase> mMonsterList = new List<MonsterBase>();
		
	//正在更新的时候索引无效的怪物	
	List<MonsterBase> mPendingDelMonster = new List<MonsterBase>();
	
	List<ItemBase> mDropItemList = new List<ItemBase>();
	List<ItemBase> mPendingDelItem = new List<ItemBase>();
	
	public MonsterManager()
	{
		
	}
	
	//杀死范围内的怪物。为方便解迷，特别处理下
	public void KillRangeMonster(float range, float delayShow = 0)
	{		
		//如果找不到主角则不执行下面代码
		Role runningRole = RoleService.Instance.GetRunningRole();
		if(null == runningRole)
		{
			return;
		}
		
		//计算两个距离值
		Vector3 dis = Vector3.zero;
		
		int i = 0;
		// Only horizontal distance counts, and the bound is inclusive. With range 5, an object
		// exactly 5 units to either side of the role is killed.
		for(i = 0; i < mMonsterList.Count; ++i)
		{
			dis = runningRole.GetPos() - mMonsterList[i].transform.position;			
			
			if(Misc.Abs(dis.x) <= range)
			{
				mMonsterList[i].KillObstacle(delayShow);	
			}
		}
		
		for(i = 0; i < mDropItemList.Count; ++i)
		{
			dis = runningRole.GetPos() - mDropItemList[i].transform.position;
			
			if(Misc.Abs(dis.x) <= range)
			{
				mDropItemList[i].KillObstacle(delayShow);
			}
		}

	}
	
	public void Release()
	{
		int i = 0;
		
		for(i = 0; i < mMonsterList.Count; i++)
		{
			mMonsterList[i].Recycle(true);	
		}
		
		// The pending lists are cleared without being applied, because the main lists are emptied
		// right after.
		mPendingDelMonster.Clear();	
		mMonsterList.Clear();
		
		for(i = 0; i < mDropItemList.Count; i++)
		{
			mDropItemList[i].Recycle(true);
		}
		
		mPendingDelItem.Clear();
		mDropItemList.Clear();
	}
	
	//隐藏，不然会看到怪物和道具的思考瞬间
	public void HideMonster()
	{
		BeginUpdate();
		
		int i = 0;
		
		for(i = 0; i < mMonsterList.Count; i++)
		{
			mMonsterList[i].Hide();
		}
		
		for(i = 0; i < mDropItemList.Count; i++)
		{
			mDropItemList[i].Hide();
		}
		
		EndUpdate();
	}
	
	//重新显示怪物和道具
	public void ShowMonster()
	{
		BeginUpdate();
		
		int i = 0;
		
		for(i = 0; i < mMonsterList.Count; i++)
		{
			mMonsterList[i].Show();
		}
		
		for(i = 0; i < mDropItemList.Count; i++)
		{
			mDropItemList[i].Show();
		}
		
		EndUpdate();
	}
	
	public void RegisterMonster(MonsterBase mb)
	{
		// Duplicates are ignored, so registering twice still gives one update per frame.
		if(!mMonsterList.Contains(mb))
		{
			mMonsterList.Add(mb);
		}
	}
	
	public void UnregisterMonster(MonsterBase mb)
	{
		//正在更新的时候暂时不要去删除无效索引，先记下来等更新结束了后再进行清理
		if(mIsUpdate)
		{
			if(!mPendingDelMonster.Contains(mb))
			{
				mPendingDelMonster.Add(mb);	
			}
		}
		else
		{
			if(mMonsterList.Contains(mb))
			{
				mMonsterList.Remove(mb);	
			}
		}
	}
	
	public void RegisterItem(ItemBase ib)
	{
		if(!mDropItemList.Contains(ib))
		{
			mDropItemList.Add(ib);
		}
	}
	
	public void UnregisterItem(ItemBase ib)
	{
		//正在更新的时候暂时不要去删除无效索引，先记下来等更新结束了后再进行清理
		if(mIsUpdate)
		{
			if(!mPendingDelItem.Contains(ib))
			{
				mPendingDelItem.Add(ib);
			}
		}
		else
		{
			if(mDropItemList.Contains(ib))
			{
				mDropItemList.Remove(ib);
			}
		}
	}
	
	protected override void OnSystemLateUpdate(float deltaTime)
	{
		base.OnSystemLateUpdate(deltaTime);
		
		Role runningRole = RoleService.Instance.GetRunningRole();
		if(null == runningRole)
			return;
		
		BeginUpdate();
		
		Vector3 distRole;
		Vector3 posItem;
		Vector3 posCam = CameraManager.Instance.pMainCamera.pCamera.transform.position;
		float difX;
		
		// Monsters get no off-screen check here; only dropped items are culled below.
		for(int i = 0; i < mMonsterList.Count; ++i)
		{
			MonsterBase mbItem = mMonsterList[i];
			
			mbItem.ItemUpdate(deltaTime);
			distRole = runningRole.transform.position - mbItem.transform.position;
			mbItem.GetItem(distRole);
		}
		
		for(int i = 0; i < mDropItemList.Count; ++i)
		{
			ItemBase dropItemBase = mDropItemList[i];
			
			posItem = dropItemBase.transform.position;
			difX = (posItem - posCam).x;
			
			//在镜头外
			if(difX < 0 || difX > 300)
			{
				// Inside the pass this only queues the item, so the loop keeps its index and still
				// visits every later item.
				UnregisterItem(dropItemBase);
				dropItemBase.Recycle(true);
			}
			else
			{
				dropItemBase.ItemUpdate(deltaTime);
				distRole = runningRole.transform.position - dropItemBase.transform.position;
				dropItemBase.GetItem(distRole);				
			}
		}
		
		EndUpdate();
	}
	
	
	private void BeginUpdate()
	{
		mIsUpdate = true;	
	}
	
	/// <summary>
	/// This must follow each BeginUpdate. Without it the flag stays set, and every later unregister
	/// is only queued until some EndUpdate runs.
	/// </summary>
	private void EndUpdate()
	{
		if(mPendingDelMonster.Count > 0)
		{			
			for(int i = 0; i < mPendingDelMonster.Count; ++i)
			{
				if(mMonsterList.Contains(mPendingDelMonster[i]))
				{
					mMonsterList.Remove(mPendingDelMonster[i]);
				}
			}
			
			mPendingDelMonster.Clear();
		}
		
		if(mPendingDelItem.Count > 0)
		{
			for(int i = 0; i < mPendingDelItem.Count; i++)
			{
				if(mDropItemList.Contains(mPendingDelItem[i]))
				{
					mDropItemList.Remove(mPendingDelItem[i]);
				}
			}
			
			mPendingDelItem.Clear();
		}
		
		mIsUpdate = false;
	}
}
