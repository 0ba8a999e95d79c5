/*
 * Tests the level tables and the two scrolling level lists. The shipped tables are expected in
 * GameDataManager once MainScene loads, and a second load must keep the same instance. A table
 * file with a repeated level must make its reader throw. The list tests write progress to
 * PlayerPrefs and load a list scene. They then read the cells back in sibling order, through each
 * cell's first child and Button, scroll by moving content, and click a cell to see which level and
 * scene it opens.
 */
using System;
using System.IO;
using System.Linq;
using ColorTrouble;
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ListTests : EngineTest
{
    /// <summary>
    /// Reads the children of content in sibling order, which is their order down the list; the
    /// cells are named by level number, starting at "1".
    /// </summary>
    static string[] Cells(LoopVerticalScrollRect list) =>
        Enumerable.Range(0, list.content.childCount).Select(i => list.content.GetChild(i).name).ToArray();

    /// <summary>
    /// The first child's active flag is checked before the Button, so a cell that is both
    /// active-flagged and interactable reads as newest.
    /// </summary>
    static string State(Transform cell) =>
        cell.GetChild(0).gameObject.activeSelf ? "newest" : cell.GetComponent<Button>().interactable ? "complete" : "locked";

    /// <summary>
    /// Opens the list with level 1 complete and level 2 newest; its first cells show so.
    /// </summary>
    static LoopVerticalScrollRect ListWithProgress(string scene, string completeKey, string newestKey)
    {
        Load("MainScene");
        // The key is the prefix with the level appended, so "LevelComplete" becomes
        // "LevelComplete1".
        PlayerPrefs.SetInt(completeKey + 1, 1);
        PlayerPrefs.SetInt(newestKey, 2);
        Load(scene);
        LoopVerticalScrollRect list = Object.FindObjectOfType<LoopVerticalScrollRect>();
        // Level 1 complete, level 2 newest and level 3 locked must show in the first three cells
        // as soon as the scene is loaded and a frame has run.
        Assert.Equal(new[] { "complete", "newest", "locked" }, Enumerable.Range(0, 3).Select(i => State(list.content.GetChild(i))));
        return list;
    }

    [Fact]
    public void ShippedTablesLoadOncePerRun()
    {
        Load("MainScene");
        GameDataManager data = GameDataManager.instance;
        Assert.Equal(8, data.snakeLevelData.Count);
        Assert.Equal(3, data.troubleLevelOrderData[2]);
        Assert.Equal("Green", data.troubleLevelColorData[3]);
        // Every name in Colors must appear among the colour values, and the values must contain
        // nothing else.
        Assert.Equal(Enum.GetNames(typeof(Colors)).OrderBy(name => name), data.troubleLevelColorData.Values.Distinct().OrderBy(name => name));

        Load("MainScene");
        // A second MainScene load must not replace the data holder or read the tables again.
        Assert.Same(data, GameDataManager.instance);
    }

    [Fact]
    public void RepeatedLevelInATableThrows()
    {
        // Resources.Load searches the Resources folder beside the build, so "Test/repeated" finds
        // the repeated.csv written here.
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Test");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "repeated.csv"), "level,alterIndex\r\n1,1\r\n1,2");
        // Level 1 appears twice in the file, and the constructor is expected to throw
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => new ReadSnakeLevelTable("Test/repeated"));
    }

    [Fact]
    public void TroubleListShowsProgressScrollsAndOpensALevel()
    {
        LoopVerticalScrollRect list = ListWithProgress("ColorTroubleMenu", "COLORTROUBLE_COMPLETE", "COLORTROUBLE_NEWESTLEVEL");
        Assert.Equal(Enumerable.Range(1, 8).Select(i => i.ToString()), Cells(list));

        // 110 a row of three in a view 450 high: five rows show, and scrolled 2200 down, the rows
        // from the 21st.
        SceneManager.LoadScene("ColorTroubleMenu");
        // The reload is not followed by a frame, so totalCount is raised before the list first
        // fills its cells.
        list = Object.FindObjectOfType<LoopVerticalScrollRect>();
        list.totalCount = 100;
        Host.Frame();
        // 450 / 110 is about 4.1, so five rows of three give cells 1 to 15.
        Assert.Equal(Enumerable.Range(1, 15).Select(i => i.ToString()), Cells(list));
        list.content.localPosition = new Vector3(0, 2200, 0);
        Host.Frame();
        string[] cells = Cells(list);
        // 2200 / 110 is 20 rows scrolled past, so the first row in view holds items 61 to 63, and
        // five rows reach 75.
        Assert.Contains("61", cells);
        Assert.Contains("75", cells);
        // The range allows for rows kept just outside the view on either side.
        Assert.InRange(cells.Length, 15, 24);
        Assert.Equal(Enumerable.Range(int.Parse(cells[0]), cells.Length).Select(i => i.ToString()), cells);
        // 100 items make 34 rows, 3740 high; 3700 is beyond 3740 minus the 450 view, so the last
        // row must be in place.
        list.content.localPosition = new Vector3(0, 3700, 0);
        Host.Frame();
        Assert.Equal("100", Cells(list).Last());
        list.content.localPosition = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.Equal("1", Cells(list).First());
        // Dragged ten rows down and back a row a frame: the first cells are reused ones.
        foreach (int row in Enumerable.Range(1, 10).Concat(Enumerable.Range(0, 10).Reverse()))
        {
            list.content.localPosition = new Vector3(0, 110 * row, 0);
            Host.Frame();
        }

        // Child 1 is level 2. The table values asserted above give it order 3 and colour Green,
        // hence the expected "TroubleLevel3" and Colors.Green.
        Host.Click(list.content.GetChild(1).GetComponent<Button>());
        Assert.Equal("GameScene", Host.sceneName);
        Assert.Equal(2, LevelParam.instance.levelIndex);
        Assert.Equal("TroubleLevel3", LevelParam.instance.levelName);
        Assert.Equal(Colors.Green, LevelParam.instance.playerColor);
    }

    [Fact]
    public void SnakeListClickStoresTheLevelAndLoadsItsScene()
    {
        LoopVerticalScrollRect list = ListWithProgress("SnakeColorMenu", "LevelComplete", "NEWESTLEVEL");

        Host.Click(list.content.GetChild(1).GetComponent<Button>());
        Host.Frame();
        // Both the chosen level and the scene mode are expected to be 2 after clicking the second
        // cell.
        Assert.Equal(2, PlayerPrefs.GetInt("CURRENTLEVEL"));
        Assert.Equal(2, PlayerPrefs.GetInt("LOADSCENEMODE"));
        Assert.Equal("LEVEL 2", Object.FindObjectOfType<Text>().text);
    }
}
