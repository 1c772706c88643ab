/*
 * Shared data holders and name tables used across the game. The small record classes carry tip
 * messages, monster score totals, and level item placements with their offsets. The constant
 * tables hold animation state names, Animator hashes, audio clip names, effect and pool names,
 * screen and camera parameters, item ids and pet skill ids. Apart from constructors, the behaviour
 * sits in two methods. AnimationDef.GetAnimationType lazily fills a static lookup the first time
 * it is called. ItemContentStru.Clone copies another placement's fields into the current instance.
 * AnimatorNameDefine computes its hashes once, at type initialization, so callers compare ints
 * rather than strings.
 */
using System.Collections.Generic;

/// <summary>
/// Tip数据
/// </summary>
public class TipData
{
    /// <summary>
    /// With no arguments, a tip defaults to TipMsg with empty content and no intent box, so callers
    /// only pass what differs from a plain message.
    /// </summary>
    public TipData(EnumDataDef.TipType _type = EnumDataDef.TipType.TipMsg, string _content = "", UIBoxBase _intentBox = null)
    {
        this.type = _type;
        this.Content = _content;
        this.intentBox = _intentBox;
    }
    public EnumDataDef.TipType type { get; set; }
    public string Content { get; set; }
    public UIBoxBase intentBox { get; set; }
}

/// <summary>
/// 怪物总数数据
/// </summary>
public class MonsterTotalInfo : AbstractStruct
{
    /// <summary>
    /// Arguments are stored in the order event id, id, score. Swapping the two ints compiles
    /// silently because both are int.
    /// </summary>
    public MonsterTotalInfo(int eventID, int id , int score)
    {
        EventID = eventID;
        ID = id;
        Score = score;
    }
    /// <summary>
    /// These are public mutable fields, so values given to the constructor can be overwritten later
    /// by any holder of the instance.
    /// </summary>
    public int EventID;
    public int ID;
    public int Score;
}

/// <summary>
/// 动画定义
/// </summary>
public class AnimationDef
{
    #region StaticVariable 类变量

    /// <summary>
    /// Each value is the literal text of its own identifier. Code matching these strings depends on
    /// the text, so renaming a field does not change the value, and editing a value changes every
    /// comparison that uses it.
    /// </summary>
    public const string Attack1FSM = "Attack1FSM";
    public const string Attack2FSM = "Attack2FSM";
    public const string Attack3FSM = "Attack3FSM";
    public const string AwayFSM = "AwayFSM";
    public const string BehitFSM = "BehitFSM";
    public const string BornFSM = "BornFSM";
    public const string DashFSM = "DashFSM";
    public const string DeDashFSM = "DeDashFSM";
    public const string Drop1FSM = "Drop1FSM";
    public const string Drop2FSM = "Drop2FSM";
    public const string FlyFSM = "FlyFSM";
    public const string Fly2FSM = "Fly2FSM";
    public const string Fly3FSM = "Fly3FSM";
    public const string Jump1FSM = "Jump1FSM";
    public const string Jump2FSM = "Jump2FSM";
    public const string KeepRunFSM = "KeepRunFSM";
    public const string LoseFSM = "LoseFSM";
    public const string Magic1FSM = "Magic1FSM";
    public const string Magic2FSM = "Magic2FSM";
    public const string Magic3FSM = "Magic3FSM";
    public const string Peak1FSM = "Peak1FSM";
    public const string Peak2FSM = "Peak2FSM";
    public const string RebornFSM = "RebornFSM";
    public const string StartRunFSM = "StartRunFSM";
    public const string WinFSM = "WinFSM";
    public const string Land1FSM = "Land1FSM";
    public const string StandRunFSM = "StandRunFSM";
    public const string StandUpFSM = "StandUpFSM";
    public const string StopRunFSM = "StopRunFSM";
    public const string FlyBackFSM = "FlyBackFSM";
    public const string Drop2BackFSM = "Drop2BackFSM";
    public const string Drop2BackRollFSM = "Drop2BackRollFSM";
    public const string SlideFSM = "SlideFSM";
    public const string SliderBackFSM = "SliderBackFSM";
    public const string SlideBeforeFSM = "SlideBeforeFSM";
    #endregion
    #region public Function 类公用方法

    /// <summary>
    /// Static cache shared by every caller. It starts empty and is filled on the first
    /// GetAnimationType call.
    /// </summary>
    private static Dictionary<string, int> AnimationTypeDic = new Dictionary<string,int>();
    /// <summary>
    /// Maps the Animator clip names atk1 to atk3 onto 1 to 3, and magic1 to magic3 onto 4 to 6. For
    /// example, "magic2" returns 5, while "idle", or "Atk1" with different case, falls through to
    /// AnimationType.alert. A null name makes Dictionary.ContainsKey throw ArgumentNullException.
    /// </summary>
    public static int GetAnimationType(string animaName)
    {
        // The empty-count test makes the table load exactly once. No code here removes entries, so
        // after the first call the adds are never repeated, and a duplicate Add can never throw.
        if (AnimationTypeDic.Count == 0)
        {
            AnimationTypeDic.Add("atk1", 1);
            AnimationTypeDic.Add("atk2", 2);
            AnimationTypeDic.Add("atk3", 3);
            AnimationTypeDic.Add("magic1", 4);
            AnimationTypeDic.Add("magic2", 5);
            AnimationTypeDic.Add("magic3", 6);
        }

        if (AnimationTypeDic.ContainsKey(animaName))
        {
            return AnimationTypeDic[animaName];
        }
        

        // Every name not in the table, including the empty string, returns the alert value cast to
        // int.
        return (int)EnumDataDef.AnimationType.alert;
    }
	#endregion
}
/// <summary>
/// Animator动画名定义
/// </summary>
public class AnimatorNameDefine
{
    #region StaticVariable 类变量

    /// <summary>
    /// Animator.StringToHash is case-sensitive, so each literal must match the Animator state or
    /// parameter name exactly. For example, "Land1" and "SlideBefore" keep their capitals, and the
    /// field names differ from the hashed text, as with Fly hashing "fly1".
    /// </summary>
    public static readonly int Attack1 = UnityEngine.Animator.StringToHash("atk1");
    public static readonly int Attack2 = UnityEngine.Animator.StringToHash("atk2");
    public static readonly int Attack3 = UnityEngine.Animator.StringToHash("atk3");
    public static readonly int Attack1Back = UnityEngine.Animator.StringToHash("atk1back");
    public static readonly int Attack2Back = UnityEngine.Animator.StringToHash("atk2back");
    public static readonly int Attack3Back = UnityEngine.Animator.StringToHash("atk3back");
    public static readonly int Fly = UnityEngine.Animator.StringToHash("fly1");
    public static readonly int Fly2 = UnityEngine.Animator.StringToHash("fly2"); 
    public static readonly int Fly3 = UnityEngine.Animator.StringToHash("fly3");
    public static readonly int FlyBack = UnityEngine.Animator.StringToHash("flyback");
    public static readonly int Land1 = UnityEngine.Animator.StringToHash("Land1");
    public static readonly int StandUp = UnityEngine.Animator.StringToHash("standup");
    public static readonly int StopRun = UnityEngine.Animator.StringToHash("stoprun");
    public static readonly int StandRun = UnityEngine.Animator.StringToHash("standrun");
    public static readonly int StartDash = UnityEngine.Animator.StringToHash("startdash");
    public static readonly int Dash = UnityEngine.Animator.StringToHash("dash");
    public static readonly int StopDash = UnityEngine.Animator.StringToHash("stopdash");
    public static readonly int Drop1 = UnityEngine.Animator.StringToHash("drop1");
    public static readonly int Drop2 = UnityEngine.Animator.StringToHash("drop2");
    public static readonly int Drop2Back = UnityEngine.Animator.StringToHash("drop2back");
    public static readonly int Drop2BackRoll = UnityEngine.Animator.StringToHash("drop2backRoll");
    public static readonly int Peak1 = UnityEngine.Animator.StringToHash("peak1");
    public static readonly int Peak2 = UnityEngine.Animator.StringToHash("peak2");
    public static readonly int Rise1 = UnityEngine.Animator.StringToHash("rise1");
    public static readonly int Rise2 = UnityEngine.Animator.StringToHash("rise2");
    public static readonly int Idle = UnityEngine.Animator.StringToHash("idle");
    public static readonly int Out = UnityEngine.Animator.StringToHash("out");
    public static readonly int Run = UnityEngine.Animator.StringToHash("run");
    public static readonly int Born = UnityEngine.Animator.StringToHash("born");
    public static readonly int Show = UnityEngine.Animator.StringToHash("show");
    public static readonly int Stand = UnityEngine.Animator.StringToHash("stand");
    public static readonly int Behit = UnityEngine.Animator.StringToHash("behit");

    public static readonly int Lose = UnityEngine.Animator.StringToHash("lose");
    public static readonly int Win = UnityEngine.Animator.StringToHash("win");

	public static readonly int SlideBefore = UnityEngine.Animator.StringToHash("SlideBefore");
	public static readonly int Slide = UnityEngine.Animator.StringToHash("Slide");
	public static readonly int SlideBack = UnityEngine.Animator.StringToHash("SlideBack");
    public static readonly int Away = UnityEngine.Animator.StringToHash("away");

    /// <summary>
    /// The Skill fields hash the "magic" strings, which are the same texts GetAnimationType maps to
    /// 4 to 6. A clip name can therefore be looked up both as a type number and as a hash.
    /// </summary>
    public static readonly int Skill1 = UnityEngine.Animator.StringToHash("magic1");
    public static readonly int Skill2 = UnityEngine.Animator.StringToHash("magic2");
    public static readonly int Skill3 = UnityEngine.Animator.StringToHash("magic3");
    public static readonly int Skill1Back = UnityEngine.Animator.StringToHash("magic1back");
    public static readonly int Skill2Back = UnityEngine.Animator.StringToHash("magic2back");
    public static readonly int Skill3Back = UnityEngine.Animator.StringToHash("magic3back");
	#endregion
}
/// <summary>
/// 音频名字
/// </summary>
public class AudioNameDef
{
	/// <summary>
	/// 人物相关
	/// </summary>
	public const string chuchang2 = "chuchang2"; //出场
	public const string kaichang = "kaichang";	//开场
	public const string haolihai = "haolihai";	//好厉害
	public const string taibangla = "taibangla";	//太棒了
	public const string tailihaila = "tailihaila";	//太厉害了
	public const string haokuo = "haokuo"; //太狠了

	public const string libao = "libao";	//礼包

	/// <summary>
	/// Fifteen entries, item_get0 to item_get14, so valid indices run 0 to 14 and each index equals
	/// the suffix.
	/// </summary>
	public static readonly string[] GetItemVoice = new string[] {
		"item_get0",
		"item_get1",
		"item_get2",
		"item_get3",
		"item_get4",
		"item_get5",
		"item_get6",
		"item_get7",
		"item_get8",
		"item_get9",
		"item_get10",
		"item_get11",
		"item_get12",
		"item_get13",
		"item_get14"
	};



	/// <summary>
	/// Three entries whose suffixes start at 1, so index 0 yields "item_coin1" and index 2 yields
	/// "item_coin3". Any index of 3 or more throws IndexOutOfRangeException.
	/// </summary>
	public static readonly string[] GetCoinVoice = new string[] {
		"item_coin1",
		"item_coin2",
		"item_coin3"
	};




	public const string manxiongzhannu = "manxiongzhannu"; //态度

	/// <summary>
	/// The yindao1 to yindao7 clips are written out as separate constants rather than an array, so
	/// there is no index-based access to them.
	/// </summary>
	public const string yindao1 = "yindao1";	//点赞语音
	public const string yindao2 = "yindao2";
	public const string yindao3 = "yindao3";
	public const string yindao4 = "yindao4";
	public const string yindao5 = "yindao5";
	public const string yindao6 = "yindao6";
	public const string yindao7 = "yindao7";   //点赞语音

	public const string jump = "jump";	//跳跃声，起跳跳跃音效、下落接地面音效
	public const string attack1 = "attack1";	//障碍物攻击声
	public const string attack2 = "attack2";	//障碍物攻击声
	public const string attack3 = "attack3";	//障碍物攻击声
	public const string petVoice = "petVoice";	//宠物自身叫声
	public const string behit = "behit";		//怪物被击飞音效
	public const string lose = "lose";			//玩家被击飞
	public const string win = "win";		//胜利
	/// <summary>
	/// The value "boss_dead" differs from the identifier, and playback uses the value.
	/// </summary>
	public const string bossDead = "boss_dead";	//bosi倒地音
	public const string action_behit_ice = "action_behit_ice";		//玩家被冰块击飞音效
	public const string action_behit_rock = "action_behit_rock";		//玩家被石块击飞音效
	public const string action_behit_wood = "action_behit_wood";		//玩家被樟木块击飞音效
	/// <summary>
	/// The identifier monsterBehit maps to "action_behit_monster". This is a different clip from
	/// behit above, even though the two share the same comment.
	/// </summary>
	public const string monsterBehit = "action_behit_monster";	//怪物被击飞音效

	public const string ggbond = "ggbond";	//购买成功
	public const string nobuy = "nobuy";		//购买失败
	public const string UI_pause = "UI_pause";	//游戏暂停
	public const string background_noend = "background_noend";  //游戏无尽背景肩背流畅感
	public const string background_battle = "background_battle"; //战斗背景肩背感
	public const string UI_common_open = "UI_common_open";		//系统UI弹出音效
	public const string action_dash = "action_dash";	//加速冲刺音效
	public const string UI_common_close = "UI_common_close";	//系统UI关闭音效
	public const string UI_common_button = "UI_common_button";	//系统UI按钮点击
	public const string item_missile = "item_missile";		//获得竹蜻蜓
	public const string item_tancuan = "item_tancuan";	//吃流畅丸
	public const string UI_lose = "UI_lose";	//流畅挑战失败肩背
	public const string UI_main = "UI_main";
	public const string UI_reward = "UI_reward";
    public const string zutiqu = "zutiqu";

	public const string item_bell = "item_bell";
	public const string item_shield = "item_shield";
	public const string item_magnet = "item_magnet";


	public const string action_pig_atk = "action_pig_atk";
	public const string item_pigheadball = "item_pigheadball";
	public const string item_other = "item_other";
	public const string UI_change = "UI_change";
	public const string UI_win = "UI_win";
	public const string UI_shop = "UI_shop";
	public const string UI_peteat = "UI_peteat";
	public const string UI_rolelevelup = "UI_rolelevelup";
	public const string UI_petlevelup = "UI_petlevelup";
	public const string item_stab = "item_stab";
	public const string burn = "burn";
	public const string item_rock = "item_rock";
	public const string item_wood = "item_wood";
	public const string item_bouns = "item_bouns";

	public const string UI_gamestar = "UI_gamestar";
	public const string GiftUI = "GiftUI";
	public const string Role_skill = "Role_skill";
}

/// <summary>
/// 特效名字
/// </summary>
public class EffectName
{

    #region normal action
    /// <summary>
    /// All
    /// </summary>
    public const string ATK1 = "atk1";

    /// <summary>
    /// All
    /// </summary>
    public const string ATK2 = "atk2";

    /// <summary>
    /// All
    /// </summary>
    public const string ATK3 = "atk3";

    #endregion

    #region skill action
    /// <summary>
    /// All
    /// </summary>
    public const string SKILL1 = "skill1";

    /// <summary>
    /// All
    /// </summary>
    public const string SKILL2 = "skill2";

    /// <summary>
    /// All
    /// </summary>
    public const string SKILL3 = "skill3";
    #endregion
}
/// <summary>
/// Values are strings, and some carry suffixes such as "_01" or "_02", so treat them as names
/// rather than parse them as numbers. Shield and GetItem share the same leading digits but are
/// distinct keys.
/// </summary>
public class EffectNameDef
{
	public const string RollEffect = "10028";
	public const string Shield = "10010";
	public const string GetItem= "10010_01";
	public const string RunSoot = "40001";
	public const string LandSoot = "40002";
	public const string VacatedSoot = "40003";
	public const string ShieldBreak = "40005";
	public const string EatParticle = "40007";
	public const string Magnets = "40013";
	public const string MonsterInjury = "40022";
	public const string BornEffect = "40069";
	public const string TrampolineEffect = "40070";
    public const string GiftPackage2=  "libao_02";//礼品特效
	public const string MONSTER_DIE_EFFECT= "monster_dieCircle_Effect";

	public const string LineEffect = "40001_02";
}
/// <summary>
/// 游戏参数
/// </summary>
public class GameParam
{
    /// <summary>
    /// ITEM_POOL is "ItemPool", which differs in case from PoolNameDef.ITEM_POOL ("itemPool").
    /// Under ordinal string comparison these are two different keys, whereas CharaterPool has
    /// identical text in both classes.
    /// </summary>
    public const string ITEM_POOL = "ItemPool";
    public const string ROAD_POOL = "RoadPool";
    public const string SCENERY_POOL = "SceneryPool";
	public const string EFFECT_POOL = "EffectPool";
	public const string CharaterPool = "CharaterPool";

    /// <summary>
    /// Int and float copies of the same 1280 by 720 reference size let callers avoid casts in
    /// integer and floating-point arithmetic.
    /// </summary>
    public const int DEFAULT_SCREEN_WIDTH = 1280;
    public const int DEFAULT_SCREEN_HEIGHT = 720;
    public const float DEFAULT_SCREEN_WIDTH_F = 1280.0f;
    public const float DEFAULT_SCREEN_HEIGHT_F = 720.0f;
    /// <summary>
    /// Folded at compile time to 1280/720, about 1.7778f.
    /// </summary>
    public const float DEFAULT_ASPECT_RATIO = 1280.0f / 720.0f;
    public const float CAMERA_DISTANCE = 15.4f;

	public const int GIFT_PINK_DOG = 50001;
	public const int GIFT_MONKEY = 50003;
 
    /// <summary>
    /// This is a static field rather than a const because Unity supplies persistentDataPath only at
    /// runtime. It is read when GameParam's static fields are initialized, not when one of its
    /// consts is used.
    /// </summary>
    public static string DEFAULT_SAVE_PATH = UnityEngine.Application.persistentDataPath;
  
}

/// <summary>
/// 物体的内容结构体
/// 生成关卡会用到(editor)
/// </summary>
public class ItemContentStru
{
    public int id;
    public string prefabName;
    public UnityEngine.Vector3 pos;
    public UnityEngine.Quaternion rotate;
    /// <summary>
    /// Only SceneryGroupData fills this, defaulting to (1,1,1). SectionData never sets it, so
    /// section entries keep Vector3's default of all zeros.
    /// </summary>
    public UnityEngine.Vector3 scale;
    /// <summary>
    /// In SectionData this is null when an entry has no fourth field. When the field is present but
    /// empty, it is an empty list.
    /// </summary>
    public List<OffsetUnit> offsetInfo; //偏移
    public string otherInfo;
    /// <summary>
    /// The raw fifth field of a SectionData entry, or null when the entry has fewer than five
    /// fields.
    /// </summary>
    public string skinId;
    /// <summary>
    /// Set only by the SectionData parser, from the text before ':'. SceneryGroupData entries keep
    /// the enum's default value.
    /// </summary>
    public ESECTION_DATA_TYPE mType;

    /// <summary>
    /// Copies ics into this instance instead of returning a new one. A null ics throws
    /// NullReferenceException on the first field read. Reference fields point to the same objects
    /// as the source.
    /// </summary>
    public void Clone(ItemContentStru ics)
    {
        this.id = ics.id;
        this.prefabName = ics.prefabName;
        this.pos = ics.pos;
        this.rotate = ics.rotate;
        this.scale = ics.scale;
        // When the source has no offsets, this instance keeps whatever list it already had.
        // Offsets are never cleared here.
        if (ics.offsetInfo != null)
        {
            if (this.offsetInfo == null)
            {
                this.offsetInfo = new List<OffsetUnit>();
            }
            // Appends rather than replaces. If this instance already holds 2 offsets and ics holds
            // 3, it ends with 5. The OffsetUnit objects are shared with the source, so changing
            // one changes both.
            this.offsetInfo.AddRange(ics.offsetInfo.ToArray());
        }
        this.otherInfo = ics.otherInfo;
        this.skinId = ics.skinId;
        this.mType = ics.mType;
    }
}


/// <summary>
/// 顺序表达唯一偏移表达结构定义
/// </summary>
public class OffsetUnit
{
    /// <summary>
    /// Parsed by SectionData from the first '*'-separated number of an offset entry, with the next
    /// three numbers forming offset.
    /// </summary>
    public int index;
    public UnityEngine.Vector3 offset;
}
/// <summary>
/// 道具id
/// </summary>
public class GoodDef
{
    /// <summary>
    /// These are static readonly rather than const, so their values are read at run time and are
    /// not copied into code that uses them.
    /// </summary>
    public static readonly int BE_BIGGER_ID = 1000;//变大
    public static readonly int BLOOD_ID = 10002;   //验血
}

/// <summary>
/// 宠物技能名称定义
/// </summary>
public class PetSkillNameDef
{
	#region StaticVariable 类变量
	public const int SKILL_1 = 52001;         // 继续攻击。
	public const int SKILL_2 = 52002;         // 将宠物装备的攻击类道具带入下一局。场景物品不会被带入下局。
	public const int SKILL_4 = 52004;         // 获得额外的怪物积分。
	public const int SKILL_5 = 52005; 	      // 在特技过程中，免疫障碍受伤害效果。
	public const int SKILL_6 = 52006;         // 碰到障碍物，不受伤害，直接传送至障碍物另一边。
	public const int SKILL_7 = 52007;         // 将玩家希望的物品带入下一局。
    public const int SKILL_9 = 52009;         // 可以吃宠物食物加速。
    public const int SKILL_10 = 52010;        // 刷新本局障碍物和场景
    public const int SKILL_11 = 52011;        // 保持能量值。
    public const int SKILL_12 = 52012;        // 进入下一个无尽阶段。
	#endregion
}
/// <summary>
/// CharaterPool here matches GameParam.CharaterPool, but ITEM_POOL is lower-case "itemPool", unlike
/// GameParam's "ItemPool".
/// </summary>
public class PoolNameDef
{
	public const string ITEM_POOL = "itemPool";
	public const string CharaterPool = "CharaterPool";	
}
