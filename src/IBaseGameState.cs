using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏状态基类: GameStateManager enters one state at a time. A state owns the pages it makes,
/// and its Exit hides and destroys them.
/// </summary>
public class IBaseGameState
{
    private const string UI_PATH = "UI/";

    private Dictionary<Type, UIBoxBase> mUIPages = new Dictionary<Type, UIBoxBase>();

    public virtual EGameState pGameState
    {
        get
        {
            return EGameState.GSMain;
        }
    }

    public virtual EGameMode pGameMode
    {
        get
        {
            return EGameMode.NormalGame;
        }
    }

    public virtual void Enter()
    {
    }

    public virtual void Exit()
    {
        // A page still shown is hidden first, so that its OnHide releases what its OnShow took.
        foreach (UIBoxBase page in new List<UIBoxBase>(mUIPages.Values))
        {
            if (page != null)
            {
                page.Hide();
            }
        }
        foreach (UIBoxBase page in mUIPages.Values)
        {
            if (page != null)
            {
                UnityEngine.Object.Destroy(page.gameObject);
            }
        }
        mUIPages.Clear();
    }

    public virtual void Update(float deltaTime)
    {
    }

    /// <summary>
    /// The page of that type, made hidden from its prefab under the canvas the first time; it is
    /// handed the data and the page that opened it.
    /// </summary>
    public T CreateAndGetUIPage<T>(object data = null, UIBoxBase intentBox = null) where T : UIBoxBase
    {
        return (T)CreateAndGetUIPage(typeof(T), data, intentBox);
    }

    protected UIBoxBase CreateAndGetUIPage(Type type, object data, UIBoxBase intentBox)
    {
        UIBoxBase page;
        if (!mUIPages.TryGetValue(type, out page) || page == null)
        {
            GameObject prefab = Resources.Load<GameObject>(UI_PATH + type.Name);
            if (prefab == null)
            {
                Logger.Error("Missing page " + type.Name);
                return null;
            }
            GameObject go = UnityEngine.Object.Instantiate(prefab, UIManager.Instance.GetCanvasTrans());
            go.name = type.Name;
            go.SetActive(false);
            page = (UIBoxBase)go.GetComponent(type);
            page.Create();
            mUIPages[type] = page;
        }
        page.SetStateData(data, intentBox);
        return page;
    }

    public T GetUIPage<T>() where T : UIBoxBase
    {
        UIBoxBase page;
        return mUIPages.TryGetValue(typeof(T), out page) && page != null ? (T)page : null;
    }
}
