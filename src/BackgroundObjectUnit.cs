/*
 * Holds one background block's root transform with an axis-aligned box around its meshes.
 * RecalculateBounds builds the box, and the background controller reads it to chain blocks side by
 * side.
 */
using UnityEngine;

public class BackgroundObjectUnit
{
	//背景所对应的transform
	private Transform mBackgroundTrans;
	//包围盒，用来在最后做位置修正排序用的
	private Bounds mBackgroundBounds = new Bounds();
	
	//-------------------------------------------------------------------
	public BackgroundObjectUnit() { }
	//-------------------------------------------------------------------
	public Transform pBackgroundTrans
	{
		get { return mBackgroundTrans; }
		set { mBackgroundTrans = value; }
	}
	//-------------------------------------------------------------------
	public Bounds pBackgroundBounds
	{
		get { return mBackgroundBounds; }
		set { mBackgroundBounds = value; }
	}
	//-------------------------------------------------------------------
	/// <summary>
	/// 重算包围盒
	/// </summary>
	public void RecalculateBounds()
	{
		MeshFilter[] meshFilters;
		Bounds boundTmp;
		
		// Each child's mesh box is scaled and moved by that child's local transform, so the result
		// is in the root's local space. Encapsulate only grows the stored box, so repeated calls
		// widen it rather than replace it.
		meshFilters = mBackgroundTrans.GetComponentsInChildren<MeshFilter>();
		if(meshFilters != null)
		{
			for(int i = 0; i < meshFilters.Length; i++)
			{
				boundTmp = meshFilters[i].sharedMesh.bounds;
				boundTmp.size = Vector3.Scale(boundTmp.size,meshFilters[i].transform.localScale);
				boundTmp.center += meshFilters[i].transform.localPosition;
				mBackgroundBounds.Encapsulate(boundTmp);
			}
		}
	}
	//-------------------------------------------------------------------
	public void Destroy()
	{
		Object.Destroy(mBackgroundTrans.gameObject);
		mBackgroundTrans = null;
	}
}
