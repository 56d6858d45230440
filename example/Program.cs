using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, then plays Unity's host from typed commands, one a line, until the
/// input ends. Every command also runs one frame. Everything the scripts log, and each sound that
/// plays or stops, is printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    // Loads the scene and runs its first frame, which leaves the title showing.
    public static void Start()
    {
        GameScene.Load();
        Host.Frame();
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return;
        }
        Console.WriteLine("> " + line.Trim());
        float[] n;
        switch (w[0])
        {
            case "click":
                if (Words(w, 2))
                {
                    Click(w);
                }
                break;
            case "down":
            case "move":
            case "up":
                if ((n = Numbers(w, 1, 2)) == null)
                {
                    break;
                }
                var point = new Vector3(n[0], n[1], 0);
                if (w[0] == "down")
                {
                    Host.PointerDown(point);
                }
                else if (w[0] == "move")
                {
                    Host.PointerMove(point);
                }
                else
                {
                    Host.PointerUp(point);
                }
                break;
            case "touch":
                if (Words(w, 3))
                {
                    Touch(w[1], w[2], 0);
                }
                break;
            case "stay":
                if ((n = Numbers(w, 3, 1)) == null)
                {
                    break;
                }
                Touch(w[1], w[2], n[0]);
                return;
            case "wait":
                if ((n = Numbers(w, 1, 1)) == null)
                {
                    break;
                }
                for (int i = 0; i < Frames(n[0]); i++)
                {
                    Host.Frame();
                }
                return;
            case "key":
                if (Words(w, 2))
                {
                    // A key pressed in one frame and released in the next.
                    Host.Key(w[1].ToLowerInvariant());
                    return;
                }
                break;
            case "show":
                foreach (GameObject root in GameScene.ui)
                {
                    Show(root.transform, "");
                }
                break;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                break;
        }
        Host.Frame();
    }

    static bool Words(string[] w, int count)
    {
        if (w.Length < count)
        {
            Console.WriteLine("can't read: " + string.Join(" ", w));
        }
        return w.Length >= count;
    }

    // The numbers from word `from` on; null, with a note, when one is missing or not a number.
    static float[] Numbers(string[] w, int from, int count)
    {
        var n = new float[count];
        for (int i = 0; i < count; i++)
        {
            if (from + i >= w.Length || !float.TryParse(w[from + i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]))
            {
                Console.WriteLine("can't read: " + string.Join(" ", w));
                return null;
            }
        }
        return n;
    }

    static int Frames(float seconds)
    {
        return (int)Math.Round(seconds / Host.frameTime);
    }

    // A button: calls that public method, with the number if given, on the scene's component.
    static void Click(string[] w)
    {
        string[] target = w[1].Split('.');
        Type type = typeof(AudioManager).Assembly.GetType(target[0]);
        UnityEngine.Object component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        object[] args = w.Length > 2 && int.TryParse(w[2], out int n) ? new object[] { n } : new object[0];
        MethodInfo method = component == null || target.Length != 2 ? null : type.GetMethod(target[1], BindingFlags.Public | BindingFlags.Instance);
        if (method == null || method.GetParameters().Length != args.Length)
        {
            Console.WriteLine("nothing to click: " + string.Join(" ", w, 1, w.Length - 1));
            return;
        }
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    // A contact between the newest active objects named or tagged a and b, held for the seconds.
    static void Touch(string a, string b, float seconds)
    {
        GameObject first = Find(a), second = Find(b);
        if (first == null || second == null)
        {
            return;
        }
        if (!Host.Contact(first, second, "Enter"))
        {
            Console.WriteLine("no contact: " + a + " or " + b + " has no collider on");
            return;
        }
        for (int i = 0; i < Frames(seconds) && first != null && second != null; i++)
        {
            Host.Contact(first, second, "Stay");
            Host.Frame();
        }
    }

    static GameObject Find(string name)
    {
        for (int i = Host.objects.Count - 1; i >= 0; i--)
        {
            GameObject go = Host.objects[i];
            if (go.activeInHierarchy && (go.name == name || go.tag == name))
            {
                return go;
            }
        }
        Console.WriteLine("nothing named or tagged " + name);
        return null;
    }

    // Each active Text as "name: text", unless its colour alpha is 0, and the names of the other
    // active objects of the UI.
    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = t.gameObject.GetComponent<Text>();
        if (text == null || text.color.a > 0)
        {
            Console.WriteLine(indent + t.gameObject.name + (text != null ? ": " + text.text : ""));
        }
        foreach (Transform child in t)
        {
            Show(child, indent + "  ");
        }
    }
}
