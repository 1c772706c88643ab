/*
 * Wraps a clickable UI object. The image and rectTransform properties fetch their component
 * through Need, which adds it when the object lacks one, and PlayShowAnimation plays a
 * UGUI.PlayTween forward only when the object has one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 按钮: a pointer click calls onClick with the button's object.
/// </summary>
public class UIButton : UIElement, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public Image image
    {
        get
        {
            return Need<Image>(gameObject);
        }
    }

    /// <summary>
    /// The button's tweens play its showing.
    /// </summary>
    public void PlayShowAnimation()
    {
        UGUI.PlayTween tween = GetComponent<UGUI.PlayTween>();
        if (tween != null)
        {
            tween.Play(true);
        }
    }

    public void OnBindEventClick(VoidDelegate callback)
    {
        // Replaces any earlier callback, so only the last one bound is called.
        onClick = callback;
    }

    public RectTransform rectTransform
    {
        get
        {
            return Need<RectTransform>(gameObject);
        }
    }

    public void SetPosition(Vector3 position)
    {
        // Local position, relative to the parent transform.
        transform.localPosition = position;
    }

    public void SetSprit(Sprite sprite)
    {
        // Goes through image, so an Image component is added first when the object lacks one.
        image.sprite = sprite;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
