/*
 * Reacts to the player collecting a gift prop. It runs the base collection logic and plays a sound
 * at the main camera. For ids 11002, 11003 and 11004 it then opens a gift list in the UI, but only
 * when two global flags are set. The reward list comes from the current pass's PassData entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftProp : PropsBase {
    public GiftProp() 
    {
        // Tags the instance as a gift so logic typed on EItemType treats it that way.
        mItemType = EItemType.Gift;
    }

    // 怪物被碰撞的时候需要处理相关的逻辑
    protected override void OnGetItem( float sqrDis)
    {
        
        base.OnGetItem(sqrDis);
        AudioManager.Instance.PlayAudio("libao", CameraManager.Instance.pMainCamera.pCamera.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
        if (mId == 11002)
        {
            // Both checks must equal 1; otherwise id 11002 opens no gift UI at all.
            if (SingletonNoMono<GameGlobalData>.Instance.useGameInsidePackage == 1 && SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
            {
                // On pass 0, when OSneeds_Function returns 3, a one-entry list holding id 230
                // replaces the pass config's fallAward.
                if (DataCenter.Instance.PassData.curGamePass == 0 &&
                  SingletonNoMono<SystemCaller>.Instance.OSneeds_Function() == 3)
                {
                    List<int> gifts = new List<int>();
                        gifts.Add(230);
                    // The empty callback discards whatever flag the UI passes back.
                    UIManager.Instance.GiftClickList(gifts, (flag => { }), 1, true);
                }
                else
                {
                    UIManager.Instance.GiftClickList(ConfigDataT<PassData>.dataMap[DataCenter.Instance.PassData.curGamePass].fallAward, (flag => { }), 1, true);
                }
            }
            
        }
        else if (mId == 11003)
        {
            // Same gate as for 11002, but with no pass-0 special case.
            if (SingletonNoMono<GameGlobalData>.Instance.useGameInsidePackage == 1 && SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
                UIManager.Instance.GiftClickList(ConfigDataT<PassData>.dataMap[DataCenter.Instance.PassData.curGamePass].free1Award, (flag => { }), 1, true);
        }
        else if (mId == 11004 )
        {
            if (SingletonNoMono<GameGlobalData>.Instance.useGameInsidePackage == 1 && SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
                UIManager.Instance.GiftClickList(ConfigDataT<PassData>.dataMap[DataCenter.Instance.PassData.curGamePass].free2Award, (flag => { }), 1, true);
        }
    }


}
