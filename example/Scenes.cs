// The engine's part of the start: builds each scene that the scripts load, as its scene file would
// hold it, out of the project's own components, with blank placeholders for art and sound.
using System.Linq;
using ColorTrouble;
using Common;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The first scene, the one with the start screen.
    /// </summary>
    public const string First = "StartScene";

    public static void Build(string scene)
    {
        switch (scene)
        {
            case First:
                Sounds();
                StartMenu startMenu = Add<StartMenu>("StartMenu");
                Add<Button>("StartButton").onClick.AddListener(startMenu.GotoMainMenu);
                break;
            case "MainScene":
                Sounds();
                Add<GameDataManager>("GameDataManager");
                MainMenu menu = Add<MainMenu>("MainMenu");
                Add<Button>("TroubleButton").onClick.AddListener(menu.TroubleButton);
                Add<Button>("ColorButton").onClick.AddListener(menu.ColorButton);
                break;
            case "ColorTroubleMenu":
                GameObject troubleCell = List(GameDataManager.instance.troubleLevelOrderData.Count, 3);
                troubleCell.AddComponent<ScrollIndexCallback>().text = troubleCell.transform.Find("Label").GetComponent<Text>();
                break;
            case "SnakeColorMenu":
                GameObject snakeCell = List(GameDataManager.instance.snakeLevelData.Count, 0);
                snakeCell.AddComponent<SnakeIndexCallback>().text = snakeCell.transform.Find("Label").GetComponent<Text>();
                break;
            case "GameScene":
                Game();
                break;
            case "SampleScene":
                Add<Text>("LevelLabel").gameObject.AddComponent<LevelShow>();
                break;
        }
    }

    static void Sounds()
    {
        GameObject sounds = Inactive("SoundManager", null);
        sounds.AddComponent<SoundManager>().sounds = new[] { "ui_button", "Win" }.Select(name => new Sound { name = name, clip = new AudioClip { name = name } }).ToArray();
        sounds.SetActive(true);
    }

    public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject.AddComponent<T>();
    }

    static GameObject Inactive(string name, Transform parent, params System.Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        gameObject.SetActive(false);
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    /// <summary>
    /// A list 450 high, its content, and a cell template 100 high with its three children: the
    /// newest level's frame, the label and the lock; the caller adds the cell's script. columns 0
    /// gives a list without a grid.
    /// </summary>
    static GameObject List(int totalCount, int columns)
    {
        GameObject view = Inactive("LevelList", null, typeof(RectTransform));
        ((RectTransform)view.transform).sizeDelta = new Vector2(600, 450);
        GameObject content = new GameObject("Content", typeof(RectTransform));
        content.transform.SetParent(view.transform);
        if (columns > 0)
        {
            GridLayoutGroup grid = content.AddComponent<GridLayoutGroup>();
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            grid.constraintCount = columns;
            grid.cellSize = new Vector2(180, 100);
        }
        GameObject cell = Inactive("Cell", null, typeof(RectTransform));
        ((RectTransform)cell.transform).sizeDelta = new Vector2(600, 100);
        cell.AddComponent<Image>();
        cell.AddComponent<Button>();
        Add<Image>("Newest", cell.transform);
        Add<Text>("Label", cell.transform);
        Add<Image>("Lock", cell.transform);
        LoopVerticalScrollRect list = view.AddComponent<LoopVerticalScrollRect>();
        list.content = (RectTransform)content.transform;
        list.contentSpacing = 10;
        list.cellTemplate = cell;
        list.totalCount = totalCount;
        view.SetActive(true);
        return cell;
    }

    /// <summary>
    /// The camera, the player in the level's colour, the GameEdge walls, an obstacle of another
    /// colour in the middle, one of the player's colour that slides in, one that sways at the side,
    /// and the Finish.
    /// </summary>
    static void Game()
    {
        Camera camera = Add<Camera>("Main Camera", null, 0, 0);
        camera.gameObject.AddComponent<CameraMovement>().cameraSpeed = 0.1f;
        LoopBG background = camera.gameObject.AddComponent<LoopBG>();
        background.BG1 = Add<SpriteRenderer>("BG1").gameObject;
        background.BG2 = Add<SpriteRenderer>("BG2", null, 0, 20).gameObject;
        Add<GameManager>("GameManager");

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, -3, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        Add<TrailRenderer>("Trail", player.transform);
        Add<ParticleSystem>("Particles", player.transform);
        player.AddComponent<TroublePlayer>();
        player.AddComponent<PlayerMovement>();

        Add<BoxCollider2D>("GameEdge", null, -3.5f, 0).size = new Vector2(1, 1000);
        Add<BoxCollider2D>("GameEdge", null, 3.5f, 0).size = new Vector2(1, 1000);

        Colors playerColor = LevelParam.instance.playerColor;
        Colors other = (Colors)(((int)playerColor + 1) % 4);
        Obstacle(other, -0.5f, 6, 3).AddComponent<RotationScript>().RotationFrequency = 0.5f;
        LerpMovement slide = Obstacle(playerColor, 4, 12, 4).AddComponent<LerpMovement>();
        slide.distance = 8;
        slide.speed = 3;
        slide.gameObject.AddComponent<TrignometricRotation>().RotationAmount = 15;
        TrignometricMovement sway = Obstacle(other, -2.5f, 16, 1).AddComponent<TrignometricMovement>();
        sway.Distance = new Vector3(0.3f, 0, 0);
        sway.MovementFrequency = new Vector3(2, 0, 0);

        GameObject finish = new GameObject("Finish");
        finish.transform.position = new Vector3(0, 20, 0);
        BoxCollider2D line = finish.AddComponent<BoxCollider2D>();
        line.isTrigger = true;
        line.size = new Vector2(7, 1);
        Add<ParticleSystem>("Confetti", finish.transform);
    }

    /// <summary>
    /// An obstacle as the editor leaves it: coloured and named after its colour, under a
    /// VisibleControl that shows it as the camera nears.
    /// </summary>
    static GameObject Obstacle(Colors color, float x, float y, float width)
    {
        Transform holder = Add<VisibleControl>("Obstacle", null, x, y).transform;
        GameObject obstacle = new GameObject("Obstacle");
        obstacle.transform.SetParent(holder);
        obstacle.AddComponent<SpriteRenderer>();
        obstacle.AddComponent<BoxCollider2D>().size = new Vector2(width, 0.5f);
        Obstacle script = obstacle.AddComponent<Obstacle>();
        script.chooseColor = color;
        script.ChangeObstacleColor(color);
        return obstacle;
    }
}
