using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// 界面管理: the UI root with its camera and the canvas that pages are made under, the pages that
/// take the remote's keys (the last shown on top), tips and the camera's shake.
/// </summary>
public class UIManager : SystemBase
{
    private const float SHAKE_TIME = 0.3f;
    private const float SHAKE_RANGE = 0.05f;

    private static readonly UIManager mInstance = new UIManager();

    private GameObject mUIRoot;
    private Transform mUICamera;
    private Transform mCanvas;
    private float mShakeTime;
    private List<UIBoxBase> mRemoteBoxes = new List<UIBoxBase>();

    public static UIManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mUIRoot = new GameObject("UIRoot");
        mUICamera = new GameObject("UICamera").transform;
        mUICamera.SetParent(mUIRoot.transform, false);
        mCanvas = new GameObject("Canvas").transform;
        mCanvas.SetParent(mUIRoot.transform, false);
        DataCenter.Instance.PlayerData.UICameraTrans = mUICamera;
        // Where the platform hands its announcements in.
        MonoSingleton<Scollannouncement>.Instance.Anmt.AddRange(SingletonNoMono<SystemCaller>.Instance.Announcements());
    }

    public Transform GetCanvasTrans()
    {
        return mCanvas;
    }

    public void RegisterRemote(UIBoxBase box)
    {
        mRemoteBoxes.Remove(box);
        mRemoteBoxes.Add(box);
    }

    public void UnRegisterRemote(UIBoxBase box)
    {
        mRemoteBoxes.Remove(box);
    }

    public bool IsRemoteTop(UIBoxBase box)
    {
        return mRemoteBoxes.Count > 0 && mRemoteBoxes[mRemoteBoxes.Count - 1] == box;
    }

    /// <summary>
    /// Opens the tip with its message; its OK calls onSure and Back calls onCancel.
    /// </summary>
    public void ShowTip(UIButton.VoidDelegate onSure, UIButton.VoidDelegate onCancel, EnumDataDef.TipType type, string content)
    {
        TipPanel tip = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<TipPanel>(new TipData(type, content));
        if (tip != null)
        {
            tip.SetCallBack(onSure, onCancel);
            tip.Show();
        }
    }

    /// <summary>
    /// Opens the package of that gift's shop row: the free panel for a package that costs
    /// nothing, the paid one otherwise. The callback hears whether the package was taken.
    /// </summary>
    public void GiftClick(int giftId, Action<bool> callBack = null, int jumpFlag = 0)
    {
        PackagePaymentInfo info = new PackagePaymentInfo(giftId, jumpFlag, callBack);
        IBaseGameState state = GameStateManager.Instance.pCurrentGS;
        UIBoxBase panel = ConfigDataT<ShopData>.dataMap[giftId].costValue == 0
            ? (UIBoxBase)state.CreateAndGetUIPage<FreePackagePanel>(info)
            : state.CreateAndGetUIPage<RolePackagePanel>(info);
        if (panel != null)
        {
            panel.Show();
        }
    }

    public void GiftClickSingle(int giftId, Action<bool> callBack)
    {
        GiftClick(giftId, callBack);
    }

    /// <summary>
    /// Opens count packages of the list one after another, each once the last is done; picked at
    /// random where asked. The callback hears each.
    /// </summary>
    public void GiftClickList(List<int> giftIds, Action<bool> callBack, int count, bool isRandom)
    {
        if (count <= 0 || giftIds.Count == 0)
        {
            return;
        }
        List<int> left = new List<int>(giftIds);
        int index = isRandom ? UnityEngine.Random.Range(0, left.Count) : 0;
        int giftId = left[index];
        left.RemoveAt(index);
        GiftClick(giftId, isTaken =>
        {
            if (callBack != null)
            {
                callBack(isTaken);
            }
            GiftClickList(left, callBack, count - 1, isRandom);
        });
    }

    /// <summary>
    /// A mainland mobile number: eleven digits starting with 13 to 19.
    /// </summary>
    public bool IsPhoneNum(string text)
    {
        return Regex.IsMatch(text, @"^1[3-9]\d{9}$");
    }

    public void ShakeUICamera()
    {
        mShakeTime = SHAKE_TIME;
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        mRemoteBoxes.RemoveAll(box => box == null);
        if (mRemoteBoxes.Count > 0)
        {
            mRemoteBoxes[mRemoteBoxes.Count - 1].UpdateRemoteKeys();
        }
        if (mShakeTime > 0f)
        {
            mShakeTime -= Time.unscaledDeltaTime;
            // Side to side each frame until the time is up.
            float offset = mShakeTime > 0f ? (Time.frameCount % 2 == 0 ? SHAKE_RANGE : -SHAKE_RANGE) : 0f;
            mUICamera.localPosition = new Vector3(offset, 0f, 0f);
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        mRemoteBoxes.Clear();
        UnityEngine.Object.Destroy(mUIRoot);
    }
}
