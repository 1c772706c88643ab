/*
 * Button for a consumable skill prop. SkillProp_Init sets the cooldown length and cost, then
 * UI_OnShow shows either the owned count or the price. Clicks are only forwarded to OnSkillClick.
 * UseThisSkill spends the prop or its price, and CDInit starts the countdown that LateUpdate runs
 * while PropState is InUse.
 */
using UnityEngine;
using UnityEngine.UI;
using EnumDataDef;

public class SkillElement : UIButton
{

    [HideInInspector]
    public SkillElementState PropState = SkillElementState.WhatIsThis;
    [HideInInspector]
    public SkillElementConsume Consume = SkillElementConsume.WhatIsThis;
    public SkillDelegate OnSkillClick;
    public EnumDataDef.PropDataName PropID;
    [HideInInspector]
    public int ConsumeCount = 0;

    private Transform ConsumeImg = null;
    private Text NumConsumeCount = null;
    private Transform PropCountImg = null;
    private Text PropCount = null;
    private Transform CDImg = null;
    private Text CD_Txt = null;
    private float m_fCDStartTime = 0;
    private float m_fCDTime = 0;

    protected override void OnCreate()
    {
        base.OnCreate();
        CDImg = transform.Find("CD_Img");
        CD_Txt = transform.Find("CD_Img/CD_Txt").GetComponent(typeof(Text)) as Text;
        CDImg.gameObject.SetActive(false);

        ConsumeImg = transform.Find("Diamond_Img");
        NumConsumeCount = transform.Find("Diamond_Img/Diamond_Txt").GetComponent(typeof(Text)) as Text;
        PropCountImg = transform.Find("Num_Img");
        PropCount = transform.Find("Num_Img/NumTxt").GetComponent(typeof(Text)) as Text;
        OnBindEventClick(ButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    public void SkillProp_Init(float fCDTime, SkillElementConsume _Consume, int _ConsumeCount)
    {
        CDImg.gameObject.SetActive(false);
        m_fCDTime = fCDTime;
        Consume = _Consume;
        ConsumeCount = _ConsumeCount;
        UI_OnShow();
    }

    public void UI_OnShow()
    {
        PlayerData pMes = DataCenter.Instance.PlayerData;
        // PropDataInfo is indexed by the enum's numeric value. PropID and Consume both index into
        // the same array.
        if (pMes.PropDataInfo[(int)PropID] > 0)
        {
            PropCountImg.gameObject.SetActive(true);
            ConsumeImg.gameObject.SetActive(false);
            PropCount.text = "" + pMes.PropDataInfo[(int)PropID];
        }
        else
        {
            PropCountImg.gameObject.SetActive(false);
            ConsumeImg.gameObject.SetActive(true);
            if (Consume == SkillElementConsume.ConsumeGold || Consume == SkillElementConsume.ConsumeDiamond)
            {
                // The price label is a shared prefix followed by the count. The currency icon is
                // loaded by Consume's numeric value.
                NumConsumeCount.text = SingletonNoMono<GameGlobalData>.Instance.skillPropAddString + ConsumeCount;
                ConsumeImg.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + (int)Consume);
            }
            else
            {
                // Any other consume kind has no price to show, so the price icon is hidden as
                // well.
                ConsumeImg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does not look at PropState, so blocking clicks during a cooldown is left to the OnSkillClick
    /// handler.
    /// </summary>
    private void ButtonClick(GameObject go)
    {
        if (OnSkillClick != null)
        {
            OnSkillClick(go);
        }
    }

    /// <summary>
    /// An owned prop is always spent before currency. For example, with 0 props owned, a
    /// ConsumeCount of 20 and 25 of the currency, it deducts 20. With only 15, it returns false and
    /// spends nothing. Non-currency kinds can only spend owned props.
    /// </summary>
    public bool UseThisSkill()
    {
        PlayerData pMes = DataCenter.Instance.PlayerData;
        if (Consume == SkillElementConsume.ConsumeGold || Consume == SkillElementConsume.ConsumeDiamond)
        {
            if (pMes.PropDataInfo[(int)PropID] > 0)
            {
                return pMes.MinusProp((int)PropID, 1);

            }
            else
            {
                if (pMes.PropDataInfo[(int)Consume] >= ConsumeCount)
                {
                    return pMes.MinusProp((int)Consume, ConsumeCount);
                }
            }
        }
        else
        {
            if (pMes.PropDataInfo[(int)PropID] > 0)
            {
                return pMes.MinusProp((int)PropID, 1);
            }
        }
        return false;
    }

    /// <summary>
    /// Refreshes the UI after a spend so the new count shows. Calling it again restarts the timer
    /// from now.
    /// </summary>
    public void CDInit()
    {
        CDImg.gameObject.SetActive(true);
        m_fCDStartTime = Time.time;
        UI_OnShow();
        PropState = SkillElementState.InUse;
    }

    void LateUpdate()
    {
        if (PropState == SkillElementState.InUse)
        {
            float curTime = Time.time;
            float pastTime = curTime - m_fCDStartTime;
            // Whole seconds remaining, rounded up. For example, a 10s cooldown with 0.5s elapsed
            // shows 10.
            CD_Txt.text = ((int)(m_fCDTime - pastTime) + 1) + "";
            if (pastTime > m_fCDTime)
            {
                PropState = SkillElementState.DisUse;
                CDImg.gameObject.SetActive(false);

            }
        }
    }

    public delegate void SkillDelegate(GameObject go);
}
