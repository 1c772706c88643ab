// The host: plays the Unity player's part. It creates the start object and runs frames at
// 1/60 s, reading commands from standard input, one a line:
//   press KEY     a KeyCode name, down for one frame
//   wait SECONDS  runs frames for that long, at their pace in real time
//   dump          prints the active GameObject tree, the stand-in for the screen
//   click PATH    a pointer click on the active object at that path ("UIRoot/Canvas/...")
//   type PATH TEXT  sets the text of the input field at that path, as a player types it
//   quit          ends; so does the end of input
// "--save DIR" chooses the folder for saved data; "--activity-server" starts the activity server's
// stand-in on this machine, which keeps its requests in ActivityServer.txt in that folder.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ActivityServerStub;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--save")
            {
                Application.SetPersistentDataPath(args[i + 1]);
            }
        }

        ActivityServer server = null;
        if (Array.IndexOf(args, "--activity-server") >= 0)
        {
            server = new ActivityServer(SystemCaller.Instance.ActivityServer(), Path.Combine(Application.persistentDataPath, "ActivityServer.txt"));
        }

        GameObject main = new GameObject("GameMain");
        main.AddComponent<GameMain>();
        FrameLoop.Focus(true);
        FrameLoop.Step();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            if (words[0] == "press" && words.Length > 1)
            {
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                FrameLoop.Step();
            }
            else if (words[0] == "wait" && words.Length > 1)
            {
                Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (words[0] == "click" && words.Length > 1)
            {
                Click(words[1]);
                FrameLoop.Step();
            }
            else if (words[0] == "type" && words.Length > 1)
            {
                Type(words[1], line.Substring(line.IndexOf(words[1]) + words[1].Length).Trim());
                FrameLoop.Step();
            }
            else if (words[0] == "dump")
            {
                Console.Write(FrameLoop.Dump());
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
            }
        }

        UnityEngine.Object.Destroy(main);
        FrameLoop.Step();
        if (server != null)
        {
            server.Dispose();
        }
        return 0;
    }

    // Frames at their pace in real time, so that answers from a server can come meanwhile.
    private static void Wait(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        int frames = (int)Math.Round(seconds / FrameLoop.FixedStep);
        for (int i = 1; i <= frames; i++)
        {
            FrameLoop.Step();
            int ahead = (int)(i * FrameLoop.FixedStep * 1000f - clock.ElapsedMilliseconds);
            if (ahead > 0)
            {
                Thread.Sleep(ahead);
            }
        }
    }

    private static void Click(string path)
    {
        IPointerClickHandler handler = Find<IPointerClickHandler>(path);
        if (handler != null)
        {
            handler.OnPointerClick(new PointerEventData());
        }
    }

    private static void Type(string path, string text)
    {
        InputField field = Find<InputField>(path);
        if (field != null)
        {
            field.text = text;
        }
    }

    // The component on the active object at the path from a root object.
    private static T Find<T>(string path) where T : class
    {
        int slash = path.IndexOf('/');
        string rootName = slash < 0 ? path : path.Substring(0, slash);
        foreach (GameObject root in FrameLoop.SceneObjects())
        {
            Transform target = root.name != rootName || root.transform.parent != null ? null
                : (slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1)));
            T found = target == null || !target.gameObject.activeInHierarchy ? null : target.GetComponent<T>();
            if (found != null)
            {
                return found;
            }
        }
        Console.WriteLine("no " + typeof(T).Name + " at " + path);
        return null;
    }
}
