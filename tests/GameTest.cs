using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in is one engine per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the Main scene that the start builds, on data and PlayerPrefs folders of its
/// own, and drives it with the functions the start's commands call.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("game-test").FullName;
    readonly TextWriter stderr = Console.Error;
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        Application.dataPath = Path.Combine(folder, "data");
        Application.persistentDataPath = Path.Combine(folder, "persistent");
        Console.SetError(Log);
    }

    public void Dispose()
    {
        Console.SetError(stderr);
        Directory.Delete(folder, true);
    }

    protected static GameMgr Game { get { return GameMgr.GetInstance(); } }

    /// <summary>Builds the Main scene through the start's functions and plays its first frame.</summary>
    protected static void Start(RuntimePlatform platform = RuntimePlatform.WindowsEditor)
    {
        Host.Reset();
        Application.platform = platform;
        Scenes.Register();
        SceneManager.LoadScene("Main");
        Host.Frame();
    }

    protected static void Click(string name, int n = 1)
    {
        Assert.Equal("", Commands.Click(name, n));
    }

    protected static void Drag(params int[] cells)
    {
        Assert.Equal("", Commands.Drag(cells));
    }

    /// <summary>From the start screen: the pack's n-th game button.</summary>
    protected static void OpenGame(int pack, int button = 1)
    {
        Click("씬_스타트에서패키지로");
        Click("패키지선택하기", pack);
        Click("선택된스테이지", button);
    }

    /// <summary>A game line of a pack file: its numbered cells and its solution.</summary>
    protected static (int[] numbers, int[] solution) GameLine(int pack, int size, int game)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", pack + ".txt");
        foreach (string line in File.ReadAllLines(file).Skip(1))
        {
            string[] halves = line.Split(';');
            int[] front = halves[0].Split(' ').Select(int.Parse).ToArray();
            if (front[1] == size && front[2] == game)
                return (front.Skip(4).ToArray(), halves[1].Split(' ').Skip(1).Select(int.Parse).ToArray());
        }
        throw new ArgumentException("no such game");
    }

    protected static int[] Solution(int pack, int size, int game)
    {
        return GameLine(pack, size, game).solution;
    }

    protected string SaveFile(int pack)
    {
        return File.ReadAllText(Path.Combine(folder, "data", "Resources", pack + "e.txt"));
    }

    protected static int[] PathCells()
    {
        return Game.ListConnectAreaInfoCS_.Select(c => c.CurAreaNum_).ToArray();
    }

    protected static EachAreaInfo Cell(int number)
    {
        return Game.ListEachAreaInfoCS_.Find(c => c.CurAreaNum_ == number);
    }

    /// <summary>The sprite shown on a cell's front (the plant, the city, the bulbs).</summary>
    protected static string Front(int number)
    {
        Image img = Game.GameMapMgrCS.AreaInnerFrontRoot.transform.GetChild(number - 1).GetComponent<Image>();
        return img.gameObject.activeSelf ? img.sprite.name : null;
    }

    /// <summary>Whether a cell's back is flashing red.</summary>
    protected static bool Flashing(int number)
    {
        return Game.GameMapMgrCS.AreaBackRoot.transform.GetChild(number - 1).GetComponent<Image>().color.a > 0f;
    }

    protected static List<ViewPackage> Packages()
    {
        Transform root = Game.PackageMgrCS.PackageRoot.transform;
        return Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).GetComponent<ViewPackage>()).ToList();
    }

    /// <summary>The stage buttons of the n-th stage panel.</summary>
    protected static List<StageButton> StageButtons(int panel)
    {
        Transform root = Game.stagePanalRoot.transform.GetChild(panel - 1).GetComponent<StageButtonCreate>().buttonRoot.transform;
        return Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).GetComponent<StageButton>())
            .Where(b => b.gameObject.activeSelf).ToList();
    }

    protected int Played(string sound)
    {
        return Log.ToString().Split('\n').Count(l => l.Trim() == "play " + sound);
    }
}
