/*
 * Shows queued announcements one at a time. Each show, and each click, takes the front string off
 * Scollannouncement.Anmt and puts it in the text. A click first passes the text currently shown to
 * SystemCaller.GameAnClick_Function. When the queue is empty, the button and text stay as they
 * were.
 */
using UnityEngine;

public class ScollText : UIElement {

    AndroidJavaClass mJavaClass;
    AndroidJavaObject mJavaObject;

    UIButton mScollBtn;
    UIText mScollTxt;

    protected override void OnCreate()
    {
        base.OnCreate();
        mScollBtn = this.GetElement<UIButton>("ScollImg");
        mScollBtn.OnBindEventClick(ButtonClick);
        mScollTxt = this.GetElement<UIText>("ScollTxt");
    }

    protected override void OnShow() {
        base.OnShow();
        ShowScollText();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    // Update is called once per frame
    void Update () {
		
	}


    void  ButtonClick(GameObject go) {
        SingletonNoMono<SystemCaller>.Instance.GameAnClick_Function (mScollTxt.GetText());
		ShowScollText ();
    }
    void ShowScollText()
    {
        // The item is removed as it is shown, so each announcement appears only once.
        if (MonoSingleton<Scollannouncement>.Instance.Anmt.Count < 1) {
            return;
        }
        mScollBtn.gameObject.SetActive(true);
        mScollTxt.SetText(MonoSingleton<Scollannouncement>.Instance.Anmt[0]);
        MonoSingleton<Scollannouncement>.Instance.Anmt.RemoveAt(0);
    }


}
