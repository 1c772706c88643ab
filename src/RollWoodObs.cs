/*
 * Log that rolls along the points of a child path for time seconds with a looping sound, and
 * despawns into the item pool at the end. ML_RollWoodObs starts it through TriggerDown.
 */
using UnityEngine;
using BigCatForModel;
using DG.Tweening;
/// <summary>
/// 滚木障碍物
/// </summary>
[ExecuteInEditMode]
public class RollWoodObs : TrapStabObsBase
{
    //行走方向
    [SerializeField]
    public iTweenPath ipath;
    //沿着一条路径走完所需要的时间
    [SerializeField]
    public float time = 2.5f;
    //跟随相机抖动偏移值
    [SerializeField]
    public Vector3 cameraDeltaPos = Vector3.zero;
   
   protected override void OnInit() {
        AttachObstacle(new ML_RollWoodObs());
    }    

    public override void BeAttack(int hpDecrease)
    {
        base.BeAttack(hpDecrease);
        //关闭声音
        AudioManager.Instance.StopAudio("item_wood");
    }

    public  void TriggerDown() {       
        Vector3[] pathPoints = new Vector3[ipath.transform.childCount];
        for(int i=0; i<ipath.transform.childCount; i++){
            pathPoints[i] = ipath.transform.GetChild(i).position;
        }

        // The looping sound starts before the tween; OnFinish or BeAttack stops it.
        AudioManager.Instance.PlayAudio("item_wood",CameraManager.Instance.pMainCamera.pCamera.transform,true,true,EnumDataDef.AudioType.Sound,0f,1f);
        GoPath(pathPoints, time, Vector3.zero);
    }
    
    private void GoPath(Vector3[] pathPoints, float time, Vector3 cameraDeltaPos){
        // SetLookAt(0.01f) turns the log toward a point just ahead on the path as it moves, in
        // fixed update.
        transform.DOPath(pathPoints, time, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetUpdate(UpdateType.Fixed).SetLookAt(0.01f).OnComplete(OnFinish);
        transform.localRotation = Quaternion.Euler(0,0,0);
    }
    
    private void OnFinish(){
        // The sound stops even when no ItemPool is found and the log is not despawned.
        AudioManager.Instance.StopAudio("item_wood");
        PathologicalGames.SpawnPool itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
        if (null != itemPool)
        {
            itemPool.Despawn(transform);
        }
    }
}
