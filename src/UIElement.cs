using UnityEngine;

/// <summary>
/// 界面元素: a part of a page found by its path. OnCreate runs once, when the element is first
/// looked up; Show and Hide turn its object on and off.
/// </summary>
public class UIElement : MonoBehaviour
{
    private bool mIsCreated;

    public void Create()
    {
        if (mIsCreated)
        {
            return;
        }
        mIsCreated = true;
        OnCreate();
    }

    /// <summary>
    /// The element at the path below this one, made on first use; the component is added when the
    /// object lacks it.
    /// </summary>
    public T GetElement<T>(string path) where T : UIElement
    {
        Transform child = transform.Find(path);
        if (child == null)
        {
            Logger.Error(name + " has no element " + path);
            return null;
        }
        T element = Need<T>(child.gameObject);
        element.Create();
        return element;
    }

    /// <summary>
    /// The object's component of that type, added when it lacks one.
    /// </summary>
    protected static T Need<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
        OnShow();
    }

    public virtual void Hide()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        gameObject.SetActive(false);
        OnHide();
    }

    protected virtual void OnCreate()
    {
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }
}
