/*
 * Missile that flies along the points of a child path for time seconds and is despawned into the
 * item pool when it arrives. ML_MissileObs launches it through TriggerDown.
 */
using UnityEngine;
using BigCatForModel;
using DG.Tweening;

/// <summary>
/// 导弹
/// </summary>
[ExecuteInEditMode]
public class MissileStabObs : TrapStabObsBase
{
    [SerializeField]
    public iTweenPath ipath;
    [SerializeField]
    public float time = 2.5f;
    [SerializeField]
    public Vector3 cameraDeltaPos = Vector3.zero;

    protected override void OnInit() {
        AttachObstacle(new ML_MissileObs());
    }

    public  void TriggerDown(){       
        // The launch sound plays once, not looped, at the main camera.
        AudioManager.Instance.PlayAudio("item_missile",CameraManager.Instance.pMainCamera.pCamera.transform,false,true,EnumDataDef.AudioType.Sound,0f,1f);
               
        // Path points follow the path object's child order; a path with no children gives an empty
        // array.
        Vector3[] pathPoints = new Vector3[ipath.transform.childCount];
        for(int i=0; i<ipath.transform.childCount; i++){
            pathPoints[i] = ipath.transform.GetChild(i).position;
        }

        GoPath(pathPoints, time, Vector3.zero);
    }
    
    private void GoPath(Vector3[] pathPoints, float time, Vector3 cameraDeltaPos){
        // Catmull-Rom curve through the points in 3D, moved during fixed update; OnFinish runs
        // when the path completes.
        transform.DOPath(pathPoints, time, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetUpdate(UpdateType.Fixed).OnComplete(OnFinish);
        // The rotation is set to identity right after the tween is created.
        transform.rotation = Quaternion.identity;
    }
    
    private void OnFinish(){
        // If no pool named ItemPool exists, the missile stays where its path ended.
        PathologicalGames.SpawnPool itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
        if (null != itemPool)
        {
            itemPool.Despawn(transform);
        }
    }
}
