using System;
using System.Collections.Generic;

/// <summary>
/// 线上活动: sends what the player typed for an activity (a prize claim or a complaint) to the
/// activity server at the address of the build's settings. The callback hears whether the server
/// was reached; b_Successful whether it took the request.
/// </summary>
public class ActivityOnlineCtl : MonoSingleton<ActivityOnlineCtl>
{
    private const string TOUSHU = "TouShu";
    private const string SERVER_OK = "ok";

    public readonly string GoldenEgg = "GoldenEgg";
    public readonly string RoundZhuanPan = "RoundZhuanPan";
    public readonly string SummerActivity = "SummerActivity";
    public readonly string ExChange = "ExChange";
    /// <summary>
    /// The package that the guide gives at random.
    /// </summary>
    public int Random_PackageID = 207;
    public bool b_Successful;

    private string mPhone;
    private string mName;
    private string mContent;

    public void ServerContextInfo(string phone, string playerName, string content)
    {
        mPhone = phone;
        mName = playerName;
        mContent = content;
    }

    public void TouShuContextInfo(string phone, string playerName, string content)
    {
        ServerContextInfo(phone, playerName, content);
    }

    public void ServerAction(string activity, Action<bool> callBack)
    {
        Send(activity, callBack);
    }

    /// <summary>
    /// The complaint's callback hears true only when the server took it.
    /// </summary>
    public void TouShuAction(Action<bool> callBack)
    {
        Send(TOUSHU, isReached => callBack(isReached && b_Successful));
    }

    private void Send(string activity, Action<bool> callBack)
    {
        b_Successful = false;
        Dictionary<string, string> fields = new Dictionary<string, string>
        {
            { "activity", activity },
            { "phone", mPhone },
            { "name", mName },
            { "content", mContent },
        };
        HttpRequestManager.Instance.Post(SingletonNoMono<SystemCaller>.Instance.ActivityServer(), fields, (isReached, answer) =>
        {
            b_Successful = isReached && answer == SERVER_OK;
            callBack(isReached);
        });
    }
}
