// The host: plays the Unity player's part. It creates the start object and runs frames at
// 1/60 s, reading commands from standard input, one a line:
//   press KEY     a KeyCode name, down for one frame
//   wait SECONDS  runs frames for that long
//   dump          prints the active GameObject tree, the stand-in for the screen
//   click PATH    a pointer click on the active object at that path ("UIRoot/Canvas/...")
//   quit          ends; so does the end of input
// "--save DIR" chooses the folder for saved data.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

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
                FrameLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (words[0] == "click" && words.Length > 1)
            {
                Click(words[1]);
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
        return 0;
    }

    private static void Click(string path)
    {
        int slash = path.IndexOf('/');
        string rootName = slash < 0 ? path : path.Substring(0, slash);
        foreach (GameObject root in FrameLoop.SceneObjects())
        {
            Transform target = root.name != rootName || root.transform.parent != null ? null
                : (slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1)));
            IPointerClickHandler handler = target == null || !target.gameObject.activeInHierarchy ? null : target.GetComponent<IPointerClickHandler>();
            if (handler != null)
            {
                handler.OnPointerClick(new PointerEventData());
                return;
            }
        }
        Console.WriteLine("nothing to click at " + path);
    }
}
