/*
 * Collects a complaint text, user name and phone number and passes them to the online activity
 * controller, or switches to the phone or QQ complaint screens. OnCreate looks up the child
 * elements once and binds all four buttons to the one BtnClick handler. OnShow clears the inputs
 * and refreshes the mail label each time the panel opens. BtnClick picks its branch from the
 * clicked object's name, and every branch ends with the panel hidden.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 投诉面板
/// </summary>
public class TouShuPanel : UIBoxBase
{
    UIButton CloseBtn;
    UIButton TouShuPhoneBtn;
    UIButton TouShuQQBtn;
    UIButton TouShuUrlBtn;

    InputField TouShuInputField;
    InputField TouShuPlayer;
    InputField TouShuPlayerPhone;
    UIText QQEmail;

    protected override void OnCreate()
    {
        base.OnCreate(); 

        CloseBtn = GetElement<UIButton>("CloseBtn");
        CloseBtn.OnBindEventClick(BtnClick);
        TouShuPhoneBtn = GetElement<UIButton>("TouShuPhoneBtn");
        TouShuPhoneBtn.OnBindEventClick(BtnClick);
        TouShuQQBtn = GetElement<UIButton>("TouShuQQBtn");
        TouShuQQBtn.OnBindEventClick(BtnClick);
        TouShuUrlBtn = GetElement<UIButton>("TouShuUrlBtn");
        TouShuUrlBtn.OnBindEventClick(BtnClick);

        // Transform.Find with a plain name searches direct children only, so these three input
        // objects must sit directly under the panel.
        TouShuInputField = transform.Find("TouShuInputField").GetComponent<InputField>();
        TouShuPlayer = transform.Find("TouShuPlayer").GetComponent<InputField>();
        TouShuPlayerPhone = transform.Find("TouShuPlayerPhone").GetComponent<InputField>();
        QQEmail = GetElement<UIText>("QQEmailTxt");
    }

    protected override void OnShow()
    {
        base.OnShow();

        // Clearing on every show means no earlier attempt's text survives reopening, including
        // after a failed validation below.
        TouShuInputField.text = string.Empty;
        TouShuPlayer.text = string.Empty;
        TouShuPlayerPhone.text = string.Empty;
        QQEmail.SetText("咨询邮箱：" + SingletonNoMono<SystemCaller>.Instance.TouShuQQEmail());
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    void BtnClick(GameObject go)
    {
        // Dispatch compares GameObject names with the same strings used in OnCreate, so renaming
        // an object in the hierarchy means changing both places.
        if (go.name.Equals("CloseBtn"))
        {
            Hide();
            AudioManager.Instance.PlayAudio("UI_common_open", UIManager.Instance.GetCanvasTrans());

        }
        else if (go.name.Equals("TouShuPhoneBtn"))
        {
            Hide();
            AudioManager.Instance.PlayAudio("UI_common_open", UIManager.Instance.GetCanvasTrans());
            SingletonNoMono<SystemCaller>.Instance.TouShuPhoneUI_Show();
        }
        else if (go.name.Equals("TouShuQQBtn"))
        {
            Hide();
            AudioManager.Instance.PlayAudio("UI_common_open", UIManager.Instance.GetCanvasTrans());
            SingletonNoMono<SystemCaller>.Instance.TouShuQQUI_Show();
        }
        else if (go.name.Equals("TouShuUrlBtn"))
        {
            AudioManager.Instance.PlayAudio("UI_common_open", UIManager.Instance.GetCanvasTrans());

            // Fields are checked in order (complaint text, then user name, then phone), and only
            // the first failure shows a tip: with both text and name empty, only the
            // complaint-text prompt appears.
            if (TouShuInputField.text.Equals(string.Empty))
            {
                Hide();
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "请您输入投诉的信息!");
            }
            else if (TouShuPlayer.text.Equals(string.Empty))
            {
                Hide();
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "请您输入用户名!");

            }
            else if (TouShuPlayerPhone.text.Equals(string.Empty) || !UIManager.Instance.IsPhoneNum(TouShuPlayerPhone.text))
            {
                // A non-empty number that IsPhoneNum rejects gets the same prompt as an empty one.
                Hide();
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "请您输入联系电话!");
            }
            else
            {
                //网页提交
                Hide();
                // The contact details are handed to the controller before TouShuAction is started
                // with its result callback.
                MonoSingleton<ActivityOnlineCtl>.Instance.TouShuContextInfo(TouShuPlayerPhone.text, TouShuPlayer.text, TouShuInputField.text);
                MonoSingleton<ActivityOnlineCtl>.Instance.TouShuAction(
                flag =>
                {
                    //提示
                    if (flag)
                    {
                        // The callback's boolean chooses between this thank-you tip and the
                        // network-error tip.
                        UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "已收到投诉,谢谢您的反馈,我们将尽快回复!");
                    }
                    else
                    {
                        UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "网络异常,请稍后再试!");
                    }
                }
        );


            }

        }
    }
}
