/// <summary>
/// 带标记的按钮: a button whose "Dot" child is the mark that ShowAndHide turns on and off.
/// </summary>
public class UIButtonDot2 : UIButton
{
    public void ShowAndHide(bool show)
    {
        transform.Find("Dot").gameObject.SetActive(show);
    }
}
