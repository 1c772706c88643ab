using UnityEngine;

/// <summary>
/// 关卡状态: a pass. Its sections make the road; the player's role stands there through the
/// camera's opening, then runs with the player's pet beside it, the scenery behind. Reaching the
/// road's end wins the pass; the end panels lead back to GSMain.
/// </summary>
public class GSGame : IBaseGameState
{
    private const float OPENNING_TIME = 1.5f;
    // The scene that a run plays in, and the scenery group behind its road.
    private const string GAME_SCENE = "GameScreen";
    private const string BACKGROUND_ID = "1";

    private float mOpenningTime;
    private GameBackgroundControl mBackground = new GameBackgroundControl();
    private bool mIsGuide;

    public GSGame()
    {
    }

    /// <summary>
    /// The guided run shows the guide's prompts over the pass.
    /// </summary>
    public GSGame(bool isGuide)
    {
        mIsGuide = isGuide;
    }

    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSGame;
        }
    }

    /// <summary>
    /// Set while the role is in the battle space: Exit keeps the run for the role's return.
    /// </summary>
    public bool pInBattleSpace { get; set; }

    protected virtual CreateSectionManager pRoad
    {
        get
        {
            return CreateSectionManager.Instance;
        }
    }

    public override void Enter()
    {
        base.Enter();
        PassData pass = ConfigDataT<PassData>.dataMap[DataCenter.Instance.PassData.curGamePass];
        pRoad.Build(pass.sections);
        StartRun(pass.gameMode, pass.goal);
    }

    /// <summary>
    /// The role on the road at the start, the camera's opening, the HUD and the run's music.
    /// </summary>
    protected void StartRun(int gameMode, int goal)
    {
        Role role = RoleService.Instance.CreateRunningRole(DataCenter.Instance.RoleDataHandle.curRoleID, GameShowUnit.Default_Game_ShowPos);
        GameData.Instance.Reset(role.transform, gameMode);
        PetService.Instance.CreateRunningPet(DataCenter.Instance.PetDataHandle.curPetId, role.GetPos());
        role.AnimController.ChangeStateAnim(role.AnimController.AnimationDic["BornFSM"]);
        CameraManager.Instance.pMainCamera.SetLogic(new CL_Openning());
        mOpenningTime = OPENNING_TIME;
        Application.loadedLevelName = GAME_SCENE;
        mBackground.CreateBackground(BACKGROUND_ID);
        GamePanel hud = CreateAndGetUIPage<GamePanel>(new int[] { gameMode, goal });
        if (hud != null)
        {
            hud.Show();
        }
        AudioManager.Instance.PlayAudio("UI_battle", DataCenter.Instance.PlayerData.UICameraTrans, true, true, EnumDataDef.AudioType.BgMusic);
        if (mIsGuide)
        {
            CreateAndGetUIPage<EXGuidePanel>().Show();
        }
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        Role role = RoleService.Instance.GetRunningRole();
        if (mOpenningTime > 0f)
        {
            mOpenningTime -= deltaTime;
            if (mOpenningTime <= 0f)
            {
                CameraManager.Instance.pMainCamera.SetLogic(new CL_NormalGame());
                role.SetMaxSpeed(SingletonNoMono<GameGlobalData>.Instance.runSpeed);
                role.StartRun();
            }
        }
        PetService.Instance.Update(deltaTime);
        pRoad.Update(deltaTime);
        mBackground.LateUpdate(deltaTime);
        GameData data = GameData.Instance;
        if (pGameState == EGameState.GSGame && !data.IsWin && !data.IsLose && role.GetPos().x >= pRoad.pEndX)
        {
            data.IsWin = true;
            role.Win();
        }
    }

    public override void Exit()
    {
        if (pInBattleSpace)
        {
            return;
        }
        PetService.Instance.ReleaseRunningPet();
        RoleService.Instance.ReleaseRunningRole();
        pRoad.Release();
        CameraManager.Instance.pMainCamera.SetLogic(null);
        AudioManager.Instance.StopBackground();
        mBackground.Destroy();
        Application.loadedLevelName = null;
        base.Exit();
    }
}
