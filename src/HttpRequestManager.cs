/*
 * Sends each post on a pool thread with WebClient and never calls back from there. Instead the
 * thread queues a closure, and OnSystemUpdate runs the queued closures on the update thread. The
 * queue is the only state the threads share, so every access to it is locked.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading;

/// <summary>
/// 网络请求: posts a form to a server away from the game's thread; the answer (whether the server
/// was reached, and its text) comes to the callback in a later update, on the game's thread.
/// </summary>
public class HttpRequestManager : SystemBase
{
    private static readonly HttpRequestManager mInstance = new HttpRequestManager();

    private Queue<Action> mAnswers = new Queue<Action>();

    public static HttpRequestManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public void Post(string url, Dictionary<string, string> fields, Action<bool, string> callBack)
    {
        NameValueCollection form = new NameValueCollection();
        foreach (KeyValuePair<string, string> field in fields)
        {
            form[field.Key] = field.Value;
        }
        ThreadPool.QueueUserWorkItem(state =>
        {
            // isReached turns true only after the answer has been decoded, so a WebException
            // reaches the callback as false, with its message as the answer.
            bool isReached = false;
            string answer;
            try
            {
                using (WebClient client = new WebClient())
                {
                    answer = Encoding.UTF8.GetString(client.UploadValues(url, form));
                    isReached = true;
                }
            }
            catch (WebException e)
            {
                answer = e.Message;
            }
            lock (mAnswers)
            {
                mAnswers.Enqueue(() => callBack(isReached, answer));
            }
        });
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        List<Action> answers;
        lock (mAnswers)
        {
            // The queue is copied and emptied under the lock and the callbacks run outside it, so
            // pool threads never wait while callbacks run.
            answers = new List<Action>(mAnswers);
            mAnswers.Clear();
        }
        foreach (Action answer in answers)
        {
            answer();
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        lock (mAnswers)
        {
            // Answers still queued are dropped, and their callbacks never run.
            mAnswers.Clear();
        }
    }
}
