/*
 * Stone that rolls along the points of a child path for time seconds with a looping rolling sound,
 * and is despawned into the item pool at the end. ML_RollStoneObs starts it through TriggerDown
 * and calls PlayHittedEffect when it touches the role.
 */
using UnityEngine;
using BigCatForModel;
using DG.Tweening;

/// <summary>
/// 滚石障碍物
/// </summary>
[ExecuteInEditMode]
public class RollStoneObs : TrapStabObsBase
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
        
        AttachObstacle(new ML_RollStoneObs());
    }

    public override void PlayHittedEffect()
    {
        base.PlayHittedEffect();        
        //摧毁石头

        if (RoleService.Instance.GetRunningRole().InvincibleTime > 0)
        {
            // Only with invincibility active is the stone removed when it hits; otherwise it keeps
            // rolling. Its path and rolling sound end with it.
            transform.DOKill();
            AudioManager.Instance.StopAudio("item_rock");
            SpawnManager.Instance.DespawnItem(this.transform);
        }
    }
    
    public override void BeAttack(int hpDecrease)
    {
        base.BeAttack(hpDecrease);
        //关闭声音
        AudioManager.Instance.StopAudio("item_rock");
    }

    public  void TriggerDown() {
        Vector3[] pathPoints = new Vector3[ipath.transform.childCount];
        // Points follow the path object's child order.
        for(int i=0; i<ipath.transform.childCount; i++){
            pathPoints[i] = ipath.transform.GetChild(i).position;
        }

        GoPath(pathPoints, time, Vector3.zero);
    }
    
    private void GoPath(Vector3[] pathPoints, float time, Vector3 cameraDeltaPos){
        // Only the x difference from the role survives. For stone x 10 and role x 2, the vector is
        // (8, 0, 0), which normalizes to (1, 0, 0). Equal x leaves a zero vector.
        Vector3 dirVector = transform.position - RoleService.Instance.GetRunningRole().transform.position;
        dirVector.y = dirVector.z = 0;
        dirVector.Normalize();
        // The rolling sound loops until OnFinish, BeAttack or an invincible hit stops it.
        AudioManager.Instance.PlayAudio("item_rock",CameraManager.Instance.pMainCamera.pCamera.transform,true,true,EnumDataDef.AudioType.Sound,0f,1f);
        // The x-only vector is passed as the look-at forward direction. The motion runs during
        // fixed update, and OnFinish stops the sound and despawns.
        transform.DOPath(pathPoints, time, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetLookAt(0f,dirVector).SetUpdate(UpdateType.Fixed).OnComplete(OnFinish);
    }
    
    private void OnFinish(){
        AudioManager.Instance.StopAudio("item_rock");
        PathologicalGames.SpawnPool itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
        // Without an ItemPool, the stone is not despawned, though its sound has already stopped.
        if (null != itemPool)
        {
            itemPool.Despawn(transform);
        }
    }
}
