/*
 * An image element whose Image component is fetched, or added when missing, on each access.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图片
/// </summary>
public class UIImage : UIElement
{
    public Image image
    {
        get
        {
            return Need<Image>(gameObject);
        }
    }

    public void SetSprit(Sprite sprite)
    {
        image.sprite = sprite;
    }
}
