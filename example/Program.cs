// The start: plays one user's way through the game on the engine stand-in and prints each step.
using System;
using System.Linq;
using ColorTrouble;
using CommonCode;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Host.buildScene = Scenes.Build;
SceneManager.LoadScene(Scenes.First);
Host.Frame();
Console.WriteLine("== Start screen: tap Start");
Tap("StartButton");
Console.WriteLine($"== {Host.sceneName}: ads app {AdsManager.instance.appId}, banner {AdsManager.instance.bannerId}, {AdsManager.instance.interstitialIds.Count} interstitial, {AdsManager.instance.rewardedVideoIds.Count} rewarded; AppsFlyer app {AppsFlyer.appID}");
Console.WriteLine("== Tap Trouble");
Tap("TroubleButton");
ShowCells();

Button newest = Cells().First(cell => cell.transform.GetChild(0).gameObject.activeSelf);
Console.WriteLine($"== Tap the newest level, {newest.name}");
Host.Click(newest);
Console.WriteLine($"== {Host.sceneName}: level {LevelParam.instance.levelIndex} ({LevelParam.instance.levelName}), player colour {LevelParam.instance.playerColor}");
Host.Frame();
Transform player = UnityEngine.Object.FindObjectOfType<PlayerMovement>().transform;
for (int frame = 0; frame < 300 && !GameManager.instance.LevelComplete && !GameManager.instance.gameOver; frame++)
{
    Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(FingerX(frame), 600) } };
    Host.Frame();
    if (frame % 20 == 0)
        Console.WriteLine($"frame {frame}: player {player.name} at {player.position}, camera at {Camera.main.transform.position.y:0.0}");
}
Input.touches = new Touch[0];
foreach (Obstacle obstacle in UnityEngine.Object.FindObjectsOfType<Obstacle>())
    Console.WriteLine($"obstacle {obstacle.name} at {obstacle.transform.position}, movers {(obstacle.GetComponents<MonoBehaviour>().Any(mover => !mover.enabled) ? "stopped by a contact" : "running")}");
Console.WriteLine($"== Level complete: {GameManager.instance.LevelComplete}, game over: {GameManager.instance.gameOver}, player at {player.position}");

Console.WriteLine("== Back to the list");
SceneManager.LoadScene("ColorTroubleMenu");
ShowCells();
Console.WriteLine("== Back to the main menu");
SceneManager.LoadScene("MainScene");
Host.Frame();
Console.WriteLine($"ads set up once: {AdsManager.instance.interstitialIds.Count} interstitial id, GameAnalytics initialised {GameAnalyticsSDK.GameAnalytics.initializeCount} time(s)");
Console.WriteLine("== Tap Color");
Tap("ColorButton");
ShowCells();
newest = Cells().First(cell => cell.transform.GetChild(0).gameObject.activeSelf);
Console.WriteLine($"== Tap the newest snake level, {newest.name}");
Host.Click(newest);
Host.Frame();
Console.WriteLine($"== {Host.sceneName}: {UnityEngine.Object.FindObjectOfType<Text>().text}");

// The finger moves 400 pixels right of the centre, past the obstacle in the middle, holds there,
// and moves back once past it.
static float FingerX(int frame)
{
    if (frame < 10 || frame >= 130)
        return 540;
    if (frame < 30)
        return 540 + (frame - 10) * 20;
    if (frame < 110)
        return 940;
    return 940 - (frame - 110) * 20;
}

static void Tap(string button)
{
    Host.Click(GameObject.Find(button).GetComponent<Button>());
    Host.Frame();
}

static Button[] Cells()
{
    Transform content = UnityEngine.Object.FindObjectOfType<LoopVerticalScrollRect>().content;
    return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<Button>()).ToArray();
}

static void ShowCells()
{
    Host.Frame();
    Console.WriteLine($"{Host.sceneName}: " + string.Join(", ", Cells().Select(cell =>
        cell.name + (cell.transform.GetChild(0).gameObject.activeSelf ? " newest" : cell.interactable ? " complete" : " locked"))));
}
