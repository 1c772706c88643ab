/*
 * Builds a fixed catalogue of full-screen effects once during initialisation and hands them out by
 * numeric id to a ScreenEffectRoot for display. OnInit calls CreateEffects, whose helpers each
 * configure one effect with a ParamTable of duration, prefab path and depth, then append it to
 * mScreenEffectList. CreateScreenEffectRoot must run before CreateScreenEffect or ShowAmazing show
 * anything, because a found effect is passed straight to mScreenEffectRoot. ReleaseScreenEffect
 * destroys the root and nulls it, and OnSystemUpdate forwards frame time to the root only while it
 * exists.
 */
using System.Collections.Generic;

public class ScreenEffectManager : SystemBase
{
    /// <summary>
    /// Key names shared by every effect's ParamTable; each Create helper writes its values under
    /// these keys, and the effect's Init receives the filled table.
    /// </summary>
    public class EFFECT_TABLE_CFG
    {
        public const string EFFECT_TIME              = "EffectTime";
        public const string EFFECT_PATH              = "EffectPath";
        public const string EFFECT_Z_DEPTH           = "EffectZDepth";
        public const string EFFECT_UNSCALE_TIME      = "EffectUnscaleTime";
        public const string EFFECT_AUDIO_PATH        = "EffectAudio";
    }

    private        ScreenEffectRoot             mScreenEffectRoot;
    /// <summary>
    /// Counter behind the rotation in ShowAmazing. It is pre-incremented, so it is at least 1 when
    /// first used, and as a uint it wraps to 0 after its maximum while the modulo keeps working.
    /// </summary>
    private        uint                         mAmazingIndex    = 0;  
    /// <summary>
    /// Registry filled by CreateEffects. GetEffect scans it in insertion order, so if two effects
    /// share an id the first one registered wins.
    /// </summary>
    private        List<ScreenEffect>           mScreenEffectList = new List<ScreenEffect>();

    #region 单例声明
    private static object                       mLock = new object();
    private static ScreenEffectManager          mInstance = null;

    public static ScreenEffectManager Instance
    {
        get
        {
            // Locking the whole getter means concurrent first calls create only one instance;
            // every later call still takes the lock.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new ScreenEffectManager();
                }
                return mInstance;
            }
        }
    }
    #endregion

    public ScreenEffectRoot pScreenEffectRoot
    {
        get
        {
            return mScreenEffectRoot;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();

        CreateEffects();
    }

    /// <summary>
    /// Looks the id up with GetEffect and, when found, gives the registered instance from the list
    /// to the root and returns that same instance. An unknown id returns null and shows nothing. A
    /// found effect with no root yet dereferences a null mScreenEffectRoot.
    /// </summary>
    public ScreenEffect CreateScreenEffect(uint effectId)
    {
        ScreenEffect cut = GetEffect(effectId);

        if (cut != null)
        {
            mScreenEffectRoot.CreateScreenEffect(cut);
        }

        return cut;
    }

    /// <summary>
    /// Must be called before CreateScreenEffect can display anything; the new root is initialised
    /// straight away.
    /// </summary>
    public void CreateScreenEffectRoot()
    {
        mScreenEffectRoot = new ScreenEffectRoot();
        mScreenEffectRoot.Init();
    }

    /// <summary>
    /// Null-checked, so calling it twice or before any root exists only reassigns null. Afterwards
    /// OnSystemUpdate skips the root, and a new root is needed before effects can be shown again.
    /// </summary>
    public void ReleaseScreenEffect()
    {
        if (mScreenEffectRoot != null)
        {
            mScreenEffectRoot.Destroy();
        }

        mScreenEffectRoot = null;
    }

    /// <summary>
    /// Linear scan over the registry; returns null when no effect carries the id.
    /// </summary>
    public ScreenEffect GetEffect(uint id)
    {
        for (int i = 0; i < mScreenEffectList.Count; i++)
        {
            if (mScreenEffectList[i].pEffectId == id)
            {
                return mScreenEffectList[i];
            }
        }
        return null;
    }

    //酷炫
    public void ShowAmazing()
    {
        // The offset cycles through 0 to MAX-1 but starts at 1: if MAX were 3, successive calls
        // would give 1, 2, 0, 1 and so on. The effect id is AMAZING_1 plus that offset, so the
        // effect shown is whichever registered effect has the summed id, or none.
        uint index = (++mAmazingIndex) % (uint)(E_AMAZINGEFFECTTPYE.MAX);   
        uint effectID = (uint)E_EFFECTTPYE.AMAZING_1 + index;
        CreateScreenEffect(effectID);
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);

        // The root exists only between CreateScreenEffectRoot and ReleaseScreenEffect, so updates
        // are skipped outside that window.
        if (mScreenEffectRoot != null)
        {
            mScreenEffectRoot.Update(deltaTime);
        }
    }

    /// <summary>
    /// Runs once from OnInit. Each helper appends one effect, so the order here is the order
    /// GetEffect searches in.
    /// </summary>
    private void CreateEffects()
    {
        CreateSmoke();
        CreateWin();
        CreateInjury();
        CreateG2B();
        CreateB2G();
        CreateSkill();
        CreateShield();

        CreateAmazing1(); 
        CreateAmazing2();
        CreateAmazing3(); 

        CreateGameOpenning();
    }

    // 黑屏遮罩
    private void CreateSmoke()
    {
        // Every helper follows this pattern: create the effect, set its id, fill a new ParamTable,
        // call Init with it, then register the effect.
        SE_Smoke s = new SE_Smoke();
        s.pEffectId = (uint)E_EFFECTTPYE.SMOKE;
        ParamTable param = new ParamTable();
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_TIME, 10.0f);
        param.SetString (EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/40020/40020");
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 10.0f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    //胜利
    private void CreateWin()
    {
        SE_Win s = new SE_Win();
        s.pEffectId = (uint)E_EFFECTTPYE.WIN;
        ParamTable param = new ParamTable();
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_TIME, 5.0f);
        param.SetString (EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/40045/40045");
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 10.0f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    //受伤(子弹命中)
    private void CreateInjury()
    {
        SE_Injury s = new SE_Injury();
        s.pEffectId = (uint)E_EFFECTTPYE.INJURY;
        ParamTable param = new ParamTable();
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_TIME, 0.5f);
        param.SetString(EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/40046/40046");
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 10.0f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    // 大海龟闯关提示
    private void CreateG2B()
    {
        // G2B and B2G load the same prefab path with the same time and depth; they differ only in
        // effect class and id.
        SE_G2B s = new SE_G2B();
        s.pEffectId = (uint)E_EFFECTTPYE.G2B;
        ParamTable param = new ParamTable();
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_TIME, 1.5f);
        param.SetString (EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/40067/40067");
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    // 小海龟竞速提示
    private void CreateB2G()
    {
        SE_B2G s = new SE_B2G();
        s.pEffectId = (uint)E_EFFECTTPYE.B2G;
        ParamTable param = new ParamTable();
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_TIME, 1.5f);
        param.SetString (EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/40067/40067");
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    private void CreateSkill()
    {
        SE_Skill s = new SE_Skill();
        s.pEffectId = (uint)E_EFFECTTPYE.SKILL;
        ParamTable param = new ParamTable();
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_TIME, 2.5f);
        param.SetString(EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/40052_pingmu/40052_pingmu");
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.8f);
        // Only this effect sets the unscale-time flag; the other helpers leave that key out of
        // their tables.
        param.SetBool(EFFECT_TABLE_CFG.EFFECT_UNSCALE_TIME, true);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    // 护盾
    private void CreateShield()
    {
        SE_Shield s = new SE_Shield();
        s.pEffectId = (uint)E_EFFECTTPYE.SHIELD;
        ParamTable param = new ParamTable();
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_TIME, 2f);
        param.SetString(EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/UI_1004_02/UI_1004_02");
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    private void CreateAmazing1()
    {
        SE_Amazing1 s = new SE_Amazing1();
        s.pEffectId = (uint)E_EFFECTTPYE.AMAZING_1;
        ParamTable param = new ParamTable();
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_TIME, 2f);
        param.SetString(EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/UI_1004_01/UI_1004_01");
        // Only AMAZING_1 gets an audio key; the other two amazing effects have none.
        param.SetString(EFFECT_TABLE_CFG.EFFECT_AUDIO_PATH, "haolihai");
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    private void CreateAmazing2()
    {
        SE_Amazing2 s = new SE_Amazing2();
        s.pEffectId = (uint)E_EFFECTTPYE.AMAZING_2;
        ParamTable param = new ParamTable();
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_TIME, 2f);
        param.SetString(EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/UI_1004_03/UI_1004_03");
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    private void CreateAmazing3()
    {
        SE_Amazing3 s = new SE_Amazing3();
        s.pEffectId = (uint)E_EFFECTTPYE.AMAZING_3;
        ParamTable param = new ParamTable();
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_TIME, 2f);
        param.SetString(EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/UI_1004_04/UI_1004_04");
        param.SetFloat(EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }

    // 关卡开场动画
    private void CreateGameOpenning()
    {
        SE_GameOpenning s = new SE_GameOpenning();
        s.pEffectId = (uint)E_EFFECTTPYE.GAME_OPENNING;
        ParamTable param = new ParamTable();
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_TIME, 1.38f);
        param.SetString (EFFECT_TABLE_CFG.EFFECT_PATH, "Prefabs/ScreenEffect/UI_10008/UI_10008");
        param.SetFloat  (EFFECT_TABLE_CFG.EFFECT_Z_DEPTH, 9.9f);
        s.Init(param);
        mScreenEffectList.Add(s);
    }


}
