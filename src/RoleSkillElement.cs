/*
 * Button for one role skill slot. ShowInfo binds the slot index, the skill id and the unlock
 * state, toggles the lock overlay and loads the icon named by the skill id. ButtonClick refuses
 * when the slot is locked, not shown or cooling down. Otherwise UseIt starts the cooldown from the
 * RoleSkill config and plays the running role's magic for the slot. LateUpdate counts the cooldown
 * down and clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleSkillElement : UIButton
{

    int RoleSkillID = 0;
    int index = 0;
    bool IsShown = false;
    Transform CDImg = null;
    Text CD_Txt = null;

    private float m_fCDStartTime = 0;
    private float m_fCDTime = 0;
    private bool m_bEnable = true;

    UIImage InfoImg;
    UIImage Unlock;
    bool Unlockflag = false; 

    protected override void OnCreate()
    {
        base.OnCreate();
        CDImg = transform.Find("CD_Img");
        CD_Txt = transform.Find("CD_Img/CD_Txt").GetComponent<Text>();
        CDImg.gameObject.SetActive(false);

        InfoImg = GetElement<UIImage>("InfoImg");
        Unlock = GetElement<UIImage>("Unlock");

    }
     
    public void ShowInfo(int _index=0,int _roleSkillID=0,bool _unlocked=false)
    {
        IsShown = true;
        RoleSkillID = _roleSkillID;
        index=_index;
        Unlockflag = _unlocked;
        if (_unlocked)
        {
            Unlock.gameObject.SetActive(false);
        }
        else
        {
            Unlock.gameObject.SetActive(true);
        }
        InfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/BattleSpacePanel/"+ _roleSkillID));
    }


    
    /// <summary>
    /// Returns true only when the skill actually fired. Callers can use a false result to tell a
    /// refused click from a successful one.
    /// </summary>
    public bool ButtonClick()
    {
        if (!Unlockflag)
        {
            return false;
        }
        if (!IsShown) {
            return false;
        }
        if (IsCoolingDown()) {
            return false;
        }
        if (EnableUse()) {
            UseIt();
            return true;
        }
        return false;
    }

    public bool IsCoolingDown()
    {
        return (!m_bEnable);
    }

   
    public bool EnableUse()
    {

        return true;
    }
    public void UseIt()
    {   
        SetCD(ConfigDataT<RoleSkill>.dataMap[RoleSkillID].cd);
        // An index outside 1–3, such as the default 0, still starts the cooldown but plays no
        // magic.
        if (index == 1)
        {
            RoleService.Instance.GetRunningRole().PlayMagic1();
        }
        else if (index == 2)
        {
            RoleService.Instance.GetRunningRole().PlayMagic2();
        }
        else if (index == 3)
        {
            RoleService.Instance.GetRunningRole().PlayMagic3();
        }
    }



    public void SetCD(float fCDTime)
    {
        // A cooldown of 0 or less leaves the button ready at once, and no overlay is shown.
        if (fCDTime > 0)
        {
            m_fCDStartTime = Time.time;
            m_bEnable = false;
            m_fCDTime = fCDTime;
            CDImg.gameObject.SetActive(true);
        }
    }


    private void LateUpdate()
    {
        if (!m_bEnable)
        {
            float curTime = Time.time;
            float pastTime = curTime - m_fCDStartTime;
            // Shows whole seconds remaining, rounded up. For example, with cd 5 and 1.2s elapsed,
            // (int)3.8 + 1 gives 4.
            CD_Txt.text = ((int)(m_fCDTime - pastTime) + 1) + "";
            if (pastTime > m_fCDTime)
            {
                m_bEnable = true;
                CDImg.gameObject.SetActive(false);

            }
			// On the frame the cooldown ends, this value drops below zero, but the overlay is
			// already hidden.
			CDImg.GetComponent<Image>().fillAmount = 1.0f - pastTime / m_fCDTime;
        }

    }
}
