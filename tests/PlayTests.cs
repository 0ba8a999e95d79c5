/*
 * Tests gameplay, both in GameScene and on objects built by hand. StartLevel writes the level and
 * colour into LevelParam before GameScene loads, and the play tests drive the player through mouse
 * drags, direct placement or the W and L keys. They then read GameManager's won and lost flags and
 * the progress in PlayerPrefs. Other tests step the movers, scenery and editor helpers with
 * Host.Frame and check the numbers each one should reach.
 */
using System.Linq;
using ColorTrouble;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Scenes;

public class PlayTests : EngineTest
{
    static PlayerMovement StartLevel(int levelIndex, Colors color)
    {
        // The scene reads these values when it loads, so they must be set before Load.
        LevelParam.instance.levelIndex = levelIndex;
        LevelParam.instance.playerColor = color;
        Load("GameScene");
        return Object.FindObjectOfType<PlayerMovement>();
    }

    [Fact]
    public void DragRoundTheOtherColourToTheFinishOpensTheNextLevel()
    {
        PlayerMovement player = StartLevel(2, Colors.Green);
        Assert.Equal("Green", player.name);
        // The player is expected to be named after its colour, with a trail in the matching
        // ColorValue.
        Assert.Equal(ColorValue.green, player.GetComponentInChildren<TrailRenderer>().startColor);

        // In the editor the mouse drags: right of the obstacle in the middle, and held there.
        Application.isEditor = true;
        // Holds the left button for the whole drag.
        Input.mouseButtons[0] = true;
        // The drag is capped at 300 frames and ends as soon as the level is won or lost.
        for (int frame = 0; frame < 300 && !GameManager.instance.LevelComplete && !GameManager.instance.gameOver; frame++)
        {
            // The x position moves 20 a frame from 540, reaching 940 at frame 20, and then stays
            // there.
            Input.mousePosition = new Vector3(540 + System.Math.Min(frame, 20) * 20, 600, 0);
            Host.Frame();
        }

        Assert.True(GameManager.instance.LevelComplete);
        Assert.False(GameManager.instance.gameOver);
        Assert.Equal(1, PlayerPrefs.GetInt("COLORTROUBLE_COMPLETE2"));
        // Winning level 2 marks it complete and raises the newest level to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("COLORTROUBLE_NEWESTLEVEL"));
        float cameraY = Camera.main.transform.position.y;
        Host.Frame();
        // After the win, the camera must not move on the next frame.
        Assert.Equal(cameraY, Camera.main.transform.position.y);
    }

    [Fact]
    public void SameColourAndEdgePassWhileAnotherColourEndsTheGame()
    {
        PlayerMovement player = StartLevel(1, Colors.Red);
        Host.Frame();
        // Placing the player at x 3.2 must not end the game, as the assert after the same-colour
        // touch shows.
        player.transform.position = new Vector3(3.2f, 0, 0);
        Host.Frame();
        Obstacle same = Object.FindObjectsOfType<Obstacle>().Single(obstacle => obstacle.name == "Red");
        player.transform.position = same.transform.position;
        Host.Frame();
        Assert.False(GameManager.instance.gameOver);
        // Touching a same-coloured obstacle stops its rotation without ending the game.
        Assert.False(same.GetComponent<TrignometricRotation>().enabled);

        player.transform.position = GameObject.Find("Blue").transform.position;
        Host.Frame();
        // Touching the blue obstacle, a colour other than the player's, ends the game.
        Assert.True(GameManager.instance.gameOver);
    }

    [Fact]
    public void KeysWinOrLoseAndNeverLowerTheNewestLevel()
    {
        // Newest starts at 5. Winning level 2 would give 3, but the newest level must stay at 5.
        PlayerPrefs.SetInt("COLORTROUBLE_NEWESTLEVEL", 5);
        StartLevel(2, Colors.Blue);
        // Input clears keysDown after each frame, so L has to be added again later.
        Input.keysDown.Add(KeyCode.W);
        Host.Frame();
        Assert.True(GameManager.instance.LevelComplete);
        Assert.Equal(1, PlayerPrefs.GetInt("COLORTROUBLE_COMPLETE2"));
        Assert.Equal(5, PlayerPrefs.GetInt("COLORTROUBLE_NEWESTLEVEL"));

        // The level is reloaded so that the loss comes from a fresh start.
        StartLevel(2, Colors.Blue);
        Input.keysDown.Add(KeyCode.L);
        Host.Frame();
        Assert.True(GameManager.instance.gameOver);
    }

    [Fact]
    public void MoversFollowTheirCurvesAndStopOnContact()
    {
        Obstacle target = Add<Obstacle>("Red");
        target.gameObject.AddComponent<BoxCollider2D>();
        TrignometricMovement move = target.gameObject.AddComponent<TrignometricMovement>();
        move.Distance = new Vector3(2, 0, 0);
        move.MovementFrequency = new Vector3(1, 0, 0);
        TrignometricRotation swing = target.gameObject.AddComponent<TrignometricRotation>();
        swing.RotationAmount = 30;
        swing.RotationFrequency = 1;
        TrignometricScale scale = target.gameObject.AddComponent<TrignometricScale>();
        scale.ScaleAmount = new Vector3(1, 0, 0);
        scale.ScaleFrequency = new Vector3(1, 0, 0);
        Obstacle other = Add<Obstacle>("Blue");
        other.gameObject.AddComponent<BoxCollider2D>();
        ObstacleMovement circle = other.gameObject.AddComponent<ObstacleMovement>();
        circle.Distance = new Vector3(2, 0, 0);
        circle.MovementFrequency = new Vector3(1, 0, 0);
        circle.circular = true;
        RotationScript spin = other.gameObject.AddComponent<RotationScript>();
        spin.RotationFrequency = 0.25f;

        // One step of 0.5 seconds; each curve below is expected at sin(1 × 0.5).
        Host.Frame(0.5f);
        float sine = Mathf.Sin(0.5f);
        Assert.Equal(2 * sine, target.transform.position.x, 4);
        // The circular mover is expected to start on the opposite side, at -2 sin 0.5.
        Assert.Equal(-2 * sine, circle.transform.position.x, 4);
        Assert.Equal(30 * sine, target.transform.localEulerAngles.z, 4);
        // A frequency of 0.25 turns a second for 0.5 seconds gives 0.125 of 360, which is 45
        // degrees.
        Assert.Equal(45, spin.transform.localEulerAngles.z, 4);
        // The scale swings around 1, so x is 1 + sin 0.5.
        Assert.Equal(1 + sine, target.transform.localScale.x, 4);

        // A body with a collider is added; after the next step the three movers must stop while
        // the scaler keeps running.
        Add<Rigidbody2D>("Body").gameObject.AddComponent<BoxCollider2D>();
        Host.Frame(0.5f);
        Assert.Equal(new[] { false, false, false, true }, new MonoBehaviour[] { move, swing, spin, scale }.Select(mover => mover.enabled));
    }

    [Fact]
    public void SceneryShowsSlidesAndLoopsAsTheCameraRises()
    {
        LevelParam.instance.startPos = 0;
        Camera camera = Add<Camera>("Camera");
        LoopBG background = camera.gameObject.AddComponent<LoopBG>();
        background.BG1 = new GameObject("BG1");
        background.BG2 = Add<SpriteRenderer>("BG2", null, 0, 20).gameObject;
        Add<PlayerMovement>("Player").enabled = false;
        // Three holders are placed at y values of 5, 30 and -2, each with one child to show or
        // hide.
        GameObject[] shown = new[] { 5f, 30f, -2f }.Select(y => Add<SpriteRenderer>("Child", Add<VisibleControl>("Holder", null, 0, y).transform).gameObject).ToArray();
        LerpMovement slide = Add<LerpMovement>("Slide", null, 0, 8);
        slide.transform.position = new Vector3(3, 8, 0);
        slide.distance = 5;
        slide.speed = 1;

        Host.Frame();
        // With the camera at 0, only the holder at 5 is shown.
        Assert.Equal(new[] { true, false, false }, shown.Select(child => child.activeSelf));
        // The player starts at 0, which is 8 below the slide and beyond its distance of 5, so the
        // slide stays at x 3.
        Assert.Equal(3, slide.transform.position.x);

        // The slide latches once the player is within distance below it.
        GameObject.Find("Player").transform.position = new Vector3(0, 4, 0);
        // At 4 below the slide, which is within the distance of 5, the slide latches, and this
        // frame already moves it.
        Host.Frame();
        GameObject.Find("Player").transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        // Each frame shrinks the gap to -0.1 by 0.98: 3 becomes 2.938 and then 2.877. Moving the
        // player back does not stop it.
        Assert.Equal(-0.1f + 3.1f * 0.98f * 0.98f, slide.transform.position.x, 4);

        camera.transform.position = new Vector3(0, 20, 0);
        Host.Frame();
        // With the camera at 20, the holder at 30 comes into view, while the one at -2 stays
        // hidden.
        Assert.Equal(new[] { true, true, false }, shown.Select(child => child.activeSelf));
        Assert.Equal(20, background.BG1.transform.position.y);
        camera.transform.position = new Vector3(0, 30, 0);
        Host.Frame();
        // BG2 is expected to move from 20 to 40 when the camera reaches 30.
        Assert.Equal(40, background.BG2.transform.position.y);
    }

    [Fact]
    public void EditorHelpersBuildObstaclesAndSpaceThem()
    {
        Application.isEditor = true;
        // These settings make the edit-time helpers run as they would in the editor outside play.
        Application.isPlaying = false;
        ExecuteInEdit row = Add<ExecuteInEdit>("Row");
        Add<SpriteRenderer>("First", row.transform).transform.position = new Vector3(5, 3, 0);
        ObstacleSetting setting = Add<SpriteRenderer>("Setting", row.transform).gameObject.AddComponent<ObstacleSetting>();
        Add<SpriteRenderer>("Third", row.transform);
        setting.Shapes = new[] { new Sprite(), new Sprite(), new Sprite() };
        setting.shape = ObstacleSetting.Shape.Circle;
        setting.color = RefreshObstacleColor.NewColor.Yellow;
        setting.NeedRotate = true;
        setting.NeedTrans = true;
        Host.Frame();

        // Circle picks the second sprite.
        Assert.Same(setting.Shapes[1], setting.GetComponent<SpriteRenderer>().sprite);
        // A circle needs a single PolygonCollider2D, set as a trigger.
        Assert.True(Assert.Single(setting.GetComponents<Collider2D>()) is PolygonCollider2D { isTrigger: true });
        Assert.Equal(ColorValue.yellow, setting.GetComponent<SpriteRenderer>().color);
        Assert.NotNull(setting.GetComponent<TrignometricRotation>());
        Assert.NotNull(setting.GetComponent<TrignometricMovement>());
        Assert.Null(setting.GetComponent<RotationScript>());
        // The children after the first at x 5 are expected at -5 and -15, that is, 10 further left
        // each.
        Assert.Equal(new[] { -5f, -15f }, new[] { 1, 2 }.Select(i => row.transform.GetChild(i).position.x));
        // The third child is expected to be renamed "Obstacle2".
        Assert.Equal("Obstacle2", row.transform.GetChild(2).name);

        setting.shape = ObstacleSetting.Shape.Square;
        setting.NeedRotate = false;
        Host.Frame();
        // Changing the shape swaps the collider rather than adding a second one.
        Assert.True(Assert.Single(setting.GetComponents<Collider2D>()) is BoxCollider2D);
        // Turning NeedRotate off removes the rotation component.
        Assert.Null(setting.GetComponent<TrignometricRotation>());

        // In play the settings are left alone.
        Application.isPlaying = true;
        setting.color = RefreshObstacleColor.NewColor.Red;
        Host.Frame();
        // The colour change made during play must leave the yellow in place.
        Assert.Equal(ColorValue.yellow, setting.GetComponent<SpriteRenderer>().color);
    }
}
