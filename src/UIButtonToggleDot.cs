/// <summary>
/// 开关按钮: a button that keeps an on or off state, shown in the dump.
/// </summary>
public class UIButtonToggleDot : UIButton
{
    private bool mIsOn;

    /// <summary>
    /// Turns the state over and returns the new one.
    /// </summary>
    public bool ToggleClick()
    {
        RefreshToggle(!mIsOn);
        return mIsOn;
    }

    public void RefreshToggle(bool isOn)
    {
        mIsOn = isOn;
    }

    protected override string ToDumpString()
    {
        return mIsOn ? "on" : "off";
    }
}
