/// <summary>
/// 带标记的图片: an image whose "Dot" child is the mark that ShowAndHide turns on and off.
/// </summary>
public class UIImageDot : UIImage
{
    public void ShowAndHide(bool show)
    {
        transform.Find("Dot").gameObject.SetActive(show);
    }
}
