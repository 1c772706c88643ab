/*
 * Collects a phone number from a player who has won an activity prize and submits it through
 * ActivityOnlineCtl. Setdata fills the panel for one prize and stores a result callback. The Sure
 * button checks the number, then calls ServerContextInfo and ServerAction in that order, and
 * blocks both buttons until the server replies. The callback runs at most once: with true after a
 * confirmed submit, or with false when the panel hides for any other reason.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContactPanel : UIBoxBase
{
    /// <summary>
    /// The {0} slot takes the prop index passed to Setdata, e.g. index 12 gives
    /// "Image/CommonIcon/12".
    /// </summary>
    private const string CommonImagesPath = "Image/CommonIcon/{0}";
    /// <summary>
    /// Cleared right after each call, so a later OnHide cannot report the same result again.
    /// </summary>
    private System.Action<bool> saction;
    private InputField inputPhone;
    /// <summary>
    /// True from the moment a request is sent until its reply; ButtonClick ignores both buttons
    /// while it is set, including CloseBtn.
    /// </summary>
    private bool isInAction;
    private UIImage propImg;
    private UIText InfoTxt;
    /// <summary>
    /// Picks the ActivityOnlineCtl key sent to ServerAction: 0 GoldenEgg, 1 RoundZhuanPan, 2
    /// SummerActivity, 3 ExChange.
    /// </summary>
    private int Activit_IndexID = 0;


    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIButton>("CloseBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("Sure").OnBindEventClick(ButtonClick);
        InfoTxt = GetElement<UIText>("InfoTxt");
        // Transform.Find without a slash searches direct children only, so the input field must
        // sit directly under this panel.
        inputPhone = transform.Find("PhoneInputField").GetComponent<InputField>();
        propImg = GetElement<UIImage>("PropImg");
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Cleared so a panel hidden while a request was pending accepts clicks again when shown.
        isInAction = false;


    }

    protected override void OnHide()
    {
        base.OnHide();
        isInAction = false;
        // Reports false only when no success was reported first, since the success path nulls
        // saction before calling Hide.
        if (null != saction)
        {
            saction(false);
            saction = null;
        }
    }

    private void ButtonClick(GameObject go)
    {
        if (isInAction)
        {
            return;
        }

        if (go.name.Equals("CloseBtn"))
        {
            Hide();
        }
        else if (go.name.Equals("Sure"))
        {

            if (!UIManager.Instance.IsPhoneNum(inputPhone.text))
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "请输入有效的手机号!");
            }
            else
            {
                // Set before the server call so repeated Sure clicks cannot send duplicate
                // requests.
                isInAction = true;
                MonoSingleton<ActivityOnlineCtl>.Instance.ServerContextInfo(inputPhone.text, string.Empty, string.Empty);
                string activity = string.Empty;
                // Activity ids outside 0..3 leave activity empty, and ServerAction is still
                // called with it.
                if (Activit_IndexID == 0)
                {
                    activity = MonoSingleton<ActivityOnlineCtl>.Instance.GoldenEgg;
                }
                else if (Activit_IndexID == 1)
                {
                    activity = MonoSingleton<ActivityOnlineCtl>.Instance.RoundZhuanPan;
                }
                else if (Activit_IndexID == 2)
                {
                    activity = MonoSingleton<ActivityOnlineCtl>.Instance.SummerActivity;
                }
                else if (Activit_IndexID == 3)
                {
                    activity = MonoSingleton<ActivityOnlineCtl>.Instance.ExChange;
                }

                MonoSingleton<ActivityOnlineCtl>.Instance.ServerAction(
                    activity,
                    (flag) =>
                    {
                        // Cleared before the result is checked, so after either failure tip the
                        // player can press Sure again.
                        isInAction = false;
                        if (flag)
                        {
                            // A true flag alone is not enough; the controller's b_Successful must
                            // also be set.
                            if (MonoSingleton<ActivityOnlineCtl>.Instance.b_Successful)
                            {
                                if (null != saction)
                                {
                                    saction(true);
                                    saction = null;
                                }
                                // Runs after saction is nulled, so OnHide does not also report
                                // false.
                                Hide();
                            }
                            else
                            {
                                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "暂时无法连接服务器,请稍后再试!");
                            }
                        }
                        else
                        {
                            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "暂时无法连接服务器,请稍后再试!");
                        }
                    });
            }



        }
    }

    /// <summary>
    /// Needs OnCreate to have run, because it uses inputPhone, InfoTxt and propImg; index must be a
    /// key in the PropData map, and _activityId defaults to 0 (GoldenEgg).
    /// </summary>
    public void Setdata(int index, System.Action<bool> _saction = null,int _activityId=0)
    {
        Activit_IndexID = _activityId;
        inputPhone.text = string.Empty;
        InfoTxt.SetText("恭喜在活动中获得" + ConfigDataT<PropData>.dataMap[index].tips + "奖品!");
        saction = _saction;
        propImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(CommonImagesPath, index)));
    }
}
