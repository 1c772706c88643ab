/*
 * Sets and reads the object's Text label; Need adds the Text component when it is missing.
 */
using UnityEngine.UI;

/// <summary>
/// 文本
/// </summary>
public class UIText : UIElement
{
    private Text Label
    {
        get
        {
            return Need<Text>(gameObject);
        }
    }

    public void SetText(string text)
    {
        Label.text = text;
    }

    public string GetText()
    {
        return Label.text;
    }
}
