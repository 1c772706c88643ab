/*
 * Builds a scrolling background from two copies of a scenery group and keeps them tiled behind the
 * camera. CreateBackground spawns each copy through GenerateSceneryGameObjectByID, shifts it by
 * the camera's x and measures it with RecalculateBounds. SortList then lines the copies up along
 * x. Each LateUpdate holds the copies at a fixed depth beyond the camera. Once the camera passes
 * far enough beyond the first copy, that copy moves to the end of the list and the row is lined up
 * again. Release despawns scenery and destroys the groups, and Destroy also frees loaded
 * resources.
 */
using UnityEngine;
using System.Collections.Generic;

//单个背景控制
public class GameBackgroundControl
{
	private const string TAG = "Background";
	//当前关卡中的场景物件
	private List<Transform> mSceneryList = new List<Transform>();
	//当前关卡中加载的资源
	private List<ResObject> mResObjList = new List<ResObject>();
	//背景的列表，存储了可以挪动的背景单元
	private List<BackgroundObjectUnit> mBackgroundList = new List<BackgroundObjectUnit>();
	//背景的宽度尺寸，用来计算背景是否需要挪动
	float mWidthSize;
	
	//------------------------------------------------------
	public GameBackgroundControl(){}
	//------------------------------------------------------
	public void Init()
	{
		
	}
	//------------------------------------------------------
	public void Release()
	{
		//回收场景物件
		int iSize = mSceneryList.Count;
		for(int i = 0; i < iSize; i ++)
		{
			SpawnManager.Instance.DespawnScenery(mSceneryList[i]);
		}
		mSceneryList.Clear();
		
		//清除背景单元
		iSize = mBackgroundList.Count;
		for(int i = 0; i < iSize; i ++)
		{
			mBackgroundList[i].Destroy();
		}
		mBackgroundList.Clear();
	}
	//------------------------------------------------------
	public void Destroy()
	{
		//释放之前的资源
		Release();
		//释放资源
		int iSize = mResObjList.Count;
		for(int i = 0; i < iSize; i ++)
		{
			mResObjList[i].Destroy();
		}
		mResObjList.Clear();
	}
	//------------------------------------------------------
	public void CreateBackground(string ID)
	{
		if(string.IsNullOrEmpty(ID))
		{
			return;
		}
		
		// Two copies are made so one can stand ahead while the other is on screen. If a copy
		// fails, the method returns before SortList, and any copy already added stays in the list.
		for(int i = 0; i < 2; i ++)
		{
			//创建背景物件
			Transform trans = GenerateSceneryGameObjectByID(ID);
			//为空则表示创建背景失败
			if( null == trans)
			{
				return;
			}
			
			//添加到列表中
			BackgroundObjectUnit unit = new BackgroundObjectUnit();
			unit.pBackgroundTrans = trans;
			//修改渲染位置
			Vector3 pos = unit.pBackgroundTrans.position;
			//根据摄像机位置自动计算背景坐标
			pos.x += CameraManager.Instance.pMainCamera.pCamera.transform.position.x;
			
			pos.z = 15.4f;
			unit.pBackgroundTrans.position = pos;
			//重新计算背景的包围盒，用来计算调整背景
			unit.RecalculateBounds();
			// This is overwritten by each copy, so it ends as the width of the last one created.
			// LateUpdate uses that single width for every copy.
			mWidthSize = unit.pBackgroundBounds.size.x;
			
			mBackgroundList.Add(unit);
		}
		
		SortList();
	}
	//------------------------------------------------------
	public void LateUpdate(float deltaTime)
	{
		if(mBackgroundList.Count > 0)
		{
			Vector3 cameraPos = CameraManager.Instance.pMainCamera.pCamera.transform.position;
			for(int i = 0; i < mBackgroundList.Count; i ++)
			{
				Vector3 bgPos = mBackgroundList[i].pBackgroundTrans.position;
				bgPos.z = cameraPos.z + 15.4f;
				mBackgroundList[i].pBackgroundTrans.position = bgPos;
			}
			
			//判断是否需要拍屏
			int width = (int)(cameraPos.x - (mBackgroundList[0].pBackgroundTrans.position.x + mWidthSize));
			if(width > mWidthSize / 2)
			{
				//如果超出了屏幕一半宽度，则移动到后面去
				BackgroundObjectUnit unit = mBackgroundList[0];
				mBackgroundList.RemoveAt(0);
				unit.RecalculateBounds();
				mBackgroundList.Add(unit);
				SortList();
			}
		}
	}
	//------------------------------------------------------
	//主要用来生成创建背景物件（其实就是场景物件啦）
	private Transform GenerateSceneryGameObjectByID(string ID)
	{
		//首先查询场景数据的列表
		List<ItemContentStru> contentList = SceneryGroupData.Instance.GetContentList(int.Parse(ID));
		if (contentList == null) {
			return null;
		}
		GameObject sceneryGroup = new GameObject();
		sceneryGroup.name = "Background:" + ID;
		
		for (int i = 0; i < contentList.Count; i ++) {
			ItemContentStru itemTmp = contentList[i];
			//载入资源
			Transform item = SpawnManager.Instance.SpawnScenery(TAG, itemTmp.id, 1);
			
			item.parent = sceneryGroup.transform;
			item.localPosition = contentList[i].pos;
			item.localRotation = contentList[i].rotate;
			item.localScale = contentList[i].scale;
			mSceneryList.Add(item);
		}
		
		return sceneryGroup.transform;
	}
	//------------------------------------------------------
	//做连接
	private void SortList()
	{
		Vector3 posTmp = mBackgroundList[0].pBackgroundTrans.position;
		float target = mBackgroundList[0].pBackgroundBounds.extents.x;
		// Every step adds the first copy's x extent, and an infinite extent adds nothing. So copy
		// i lands at x0 + (i+1)·e: with x0 = 0 and e = 20, copy 1 sits at x 40. The new position
		// is then added to that copy's stored bounds center.
		posTmp.x += float.IsInfinity(target) ? 0 : target;
		for(int i=1; i<mBackgroundList.Count; ++i)
		{
			target = mBackgroundList[0].pBackgroundBounds.extents.x;
			posTmp.x += float.IsInfinity(target) ? 0 : target;
			
			mBackgroundList[i].pBackgroundTrans.position = posTmp;
			
			//更新包围盒
			Bounds boundTmp = mBackgroundList[i].pBackgroundBounds;
			boundTmp.center += posTmp;
			mBackgroundList[i].pBackgroundBounds = boundTmp;
		}
	}
}
