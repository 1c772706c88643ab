using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-select tile. The caller sets passID and state and then calls SetPassUI, which draws the
/// number, up to three stars and a block colour. A click plays the button sound and is forwarded to
/// OnPassItemClick. OnEnable replays the show animation each time the tile becomes active.
/// </summary>
public class UIPassItem : UIButton
{
    Text PassNum;
    Transform StarBg;
    GameObject Star1;
    GameObject Star2;
    GameObject Star3;

    const string RED_BLOCK = "Image/NewImage/RedBlock";
    const string PURPLE_BLOCK = "Image/NewImage/PurpleBlock";
    const string GREY_BLOCK = "Image/NewImage/GreyBlock";

    public PassDelegate OnPassItemClick;

    public int passID
    {
        get;
        set;
    }
    public int state
    {
        get;
        set;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        PassNum = transform.Find("PassNum").GetComponent<Text>();
        StarBg = transform.Find("StarBg");
        Star1 = transform.Find("Star1").gameObject;
        Star2 = transform.Find("Star2").gameObject;
        Star3 = transform.Find("Star3").gameObject;
        OnBindEventClick(OnPassClick);
    }

    void OnPassClick(GameObject go)
    {
        AudioManager.Instance.PlayAudio("UI_common_button", UIManager.Instance.GetCanvasTrans(), false, true, EnumDataDef.AudioType.Sound, 0f, 1f);

        if (OnPassItemClick != null)
        {
            OnPassItemClick(go);
        }
    }

    void OnEnable ()
    {
        PlayShowAnimation();
    }

    public void SetPassUI()
    {
        PassDataHandle passes = DataCenter.Instance.PassData;

        PassNum.text = passID.ToString();
        // Star count follows state. For example, state 2 shows the background, Star1 and Star2,
        // and hides Star3. A state of 0 or below shows no stars.
        StarBg.gameObject.SetActive(state > 0);
        Star1.SetActive(state > 0);
        Star2.SetActive(state > 1);
        Star3.SetActive(state > 2);

        // A negative state wins the grey block even when the pass is the current unlock pass. Only
        // a non-negative current pass turns purple, and the rest are red.
        if (state < 0)
        {
            image.overrideSprite = ObjectLoader.GetSpriteBySpriteHolder(GREY_BLOCK);
        }
        else if ((passID == passes.curUnlockPass)&&(state>=0))
        {
            image.overrideSprite = ObjectLoader.GetSpriteBySpriteHolder(PURPLE_BLOCK);
        }
        else
        {
            image.overrideSprite = ObjectLoader.GetSpriteBySpriteHolder(RED_BLOCK);
        }
    }



    public delegate void PassDelegate(GameObject go);
}
