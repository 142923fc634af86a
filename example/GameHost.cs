// The start: plays Unity's part for the game's scripts. It builds a scene from its root prefabs, runs the frames,
// turns typed lines into key presses, button clicks, scene loads and waits, and tells what the HUD shows.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameHost
{
    public const float FrameTime = 1f / 30f;

    /// <summary>
    /// The root objects of each scene, as Unity would load them.
    /// </summary>
    static readonly Dictionary<string, string[]> sceneRoots = new Dictionary<string, string[]>
    {
        { "GameScene", new[] { "Pools", "GameManager", "Player", "SpaceGame", "GameHud" } },
        { "UIScene", new[] { "Pools", "UIRoot" } },
    };

    /// <summary>
    /// Begins in the game scene with the saved level, as the loading page would.
    /// </summary>
    public static void Start()
    {
        Host.SceneLoader = BuildScene;
        Load("Game");
    }

    public static void BuildScene(string sceneName)
    {
        foreach (string root in sceneRoots[sceneName])
        {
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/" + root)).name = root;
        }
    }

    public static void Load(string scene)
    {
        GlobalConst.SceneName = (SceneStyle)Enum.Parse(typeof(SceneStyle), scene + "Scene");
        LoadingPage.Instance.LoadScene();
        Wait(FrameTime * 3);
    }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += FrameTime)
        {
            Host.Frame(FrameTime);
        }
    }

    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true, true, false);
        Host.Frame(FrameTime);
    }

    /// <summary>
    /// Clicks a button: Unity calls the handler by name on the object that holds it.
    /// </summary>
    public static void Click(string objectName, string handler, object arg = null)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Console.WriteLine("no open object " + objectName);
            return;
        }
        target.SendMessage(handler, arg);
        Host.Frame(FrameTime);
    }

    /// <summary>
    /// Drags the mouse about 100 pixels from the middle of the screen; a named box under the finger gets the
    /// slide messages, as its drag area would send them.
    /// </summary>
    public static void Swipe(string direction, string objectName = null)
    {
        Vector3 from = new Vector3(640, 360, 0);
        // A finger drifts a few pixels sideways.
        Vector3 to = from + (direction == "left" ? Vector3.left : direction == "right" ? Vector3.right : direction == "up" ? Vector3.up : Vector3.down) * 100 + Vector3.right * 5;
        GameObject target = objectName == null ? null : GameObject.Find(objectName);
        Input.mousePosition = from;
        Input.SetMouseButton(0, true, true, false);
        if (target != null)
        {
            target.SendMessage("SlideOnDown");
        }
        Host.Frame(FrameTime);
        Input.mousePosition = to;
        Input.SetMouseButton(0, false, true, false);
        Host.Frame(FrameTime);
        Input.SetMouseButton(0, false, false, true);
        if (target != null)
        {
            target.SendMessage("SlideOnUp");
        }
        Host.Frame(FrameTime);
    }

    /// <summary>
    /// Runs one typed line; false once it is quit.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            Host.Frame(FrameTime);
            return true;
        }
        KeyCode key;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "load":
                Load(words[1]);
                break;
            case "swipe":
                Swipe(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "click":
                Click(words[1], words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
                break;
            default:
                if (Enum.TryParse(words[0], true, out key))
                {
                    Press(key);
                }
                else
                {
                    Console.WriteLine("unknown: " + line);
                }
                break;
        }
        return true;
    }

    public static string Hud()
    {
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            return "box " + UIManager.Instance.curBoxType;
        }
        GameData data = GameData.Instance;
        return string.Format("coins {0}  score {1}  distance {2:0}  HP {3}  energy {4}  lane {5}  box {6}",
            data.CollectCoin, data.ScoreCount, data.RunDistance, data.PlayerHP, data.CurEnergyNum,
            Lane(), GameGuideBox.Instance.gameObject.activeSelf ? "GameGuideBox" : LevelGiftBox.Instance.gameObject.activeSelf ? "LevelGiftBox" : GameUIManager.Instance.GetBoxName(GameUIManager.Instance.curBoxType));
    }

    /// <summary>
    /// The lane whose line the runner is nearest to.
    /// </summary>
    public static LaneType Lane()
    {
        Transform player = PlayerController.Instance.transform;
        LaneType nearest = LaneType.Center;
        float nearestDistance = float.MaxValue;
        foreach (LaneType lane in Enum.GetValues(typeof(LaneType)))
        {
            float distance = Vector3.Distance(player.position, PlayerTurnController.Instance.GetTargetPos(player.position, PlayerController.Instance.GetPlayerDir(), lane));
            if (distance < nearestDistance)
            {
                nearest = lane;
                nearestDistance = distance;
            }
        }
        return nearest;
    }
}
