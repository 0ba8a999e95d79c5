/*
 * Level-list cell for the trouble mode. ScrollCellIndex receives a zero-based cell index and
 * labels and names the cell with the one-based number. It then rebinds the button and sets the
 * cell's locked, unlocked or current look from PlayerPrefs. A click translates that number through
 * GameDataManager's order table to a real level. It then fills LevelParam for a fresh start with
 * that level's color and loads GameScene.
 */
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ColorTrouble;

public class ScrollIndexCallback : MonoBehaviour
{
    public Text text;
    private Image image;
    public LevelParam.PlayerType playerType;

    void Awake()
    {
        
    }

    void ClickHandle(int index)
    {
        // For example, the first cell passes 1, so the loaded level is whichever level
        // troubleLevelOrderData lists at position 1. A missing key throws KeyNotFoundException.
        int levelNumber = GameDataManager.instance.troubleLevelOrderData[index]; //catch the level number resumbling the drag&drop level

        ColorTrouble.LevelParam.instance.levelIndex = index;
        ColorTrouble.LevelParam.instance.levelName = "TroubleLevel" + levelNumber;
        ColorTrouble.LevelParam.instance.playerType = playerType;
        ColorTrouble.LevelParam.instance.startPos = 0;
        ColorTrouble.LevelParam.instance.isContinue = false;
        
        // The color text must match a Colors name exactly; otherwise Enum.Parse throws.
        ColorTrouble.LevelParam.instance.playerColor = (ColorTrouble.Colors)System.Enum.Parse(typeof(ColorTrouble.Colors), GameDataManager.instance.troubleLevelColorData[levelNumber]);

        //Soundcode
        if (SoundManager._soundManager)
        {
            SoundManager._soundManager.play("ui_button");
        }
        SceneManager.LoadScene("GameScene");
    }

    void ScrollCellIndex(int idx)
    {
        // Converts to one-based numbering; the lambda below captures this incremented value.
        idx++;
        string str = idx.ToString();
        if (text != null)
        {
            text.text = str;
            gameObject.name = str;
        }

        // Old listeners are removed first so that each click handles only the index bound last.
        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(() => { ClickHandle(idx); });

        SetVisible(idx);
    }

    void SetVisible(int index) {
        
        // Completed levels are unlocked. Otherwise only the newest level gets the current look,
        // defaulting to 1 when nothing is saved, and every other level is locked.
        if (PlayerPrefs.GetInt("COLORTROUBLE_COMPLETE" + index) > 0)
        {
            SetVisible(true);
        }
        else {
            int newest = PlayerPrefs.GetInt("COLORTROUBLE_NEWESTLEVEL", 1);
            if (newest == index) {
                SetCurrentVisible(true);
            }
            else {
                SetVisible(false);
            }
        }
    }

    void SetCurrentVisible(bool state)
    {
        GetComponent<Button>().interactable = state;
        // Child 0 is an Image shown only for the current level and used as the button's tint
        // target. Child 1 is the number text, and child 2 shows only when the cell is not
        // unlocked.
        transform.GetChild(0).gameObject.SetActive(state);
        transform.GetChild(1).GetComponent<Text>().color = ColorTrouble.ColorValue.yellow;
        transform.GetChild(1).gameObject.SetActive(state);
        transform.GetChild(2).gameObject.SetActive(!state);

        GetComponent<Button>().targetGraphic = transform.GetChild(0).GetComponent<Image>();
    }

    void SetVisible(bool state)
    {
        GetComponent<Button>().interactable = state;
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).GetComponent<Text>().color = Color.white;
        transform.GetChild(1).gameObject.SetActive(state);
        transform.GetChild(2).gameObject.SetActive(!state);

        GetComponent<Button>().targetGraphic = GetComponent<Image>();
    }

    /// <summary>
    /// Colors cells in bands of 25: 1-25 red, 26-50 green, 51-75 yellow, 76-100 blue. For example,
    /// 30 gives 29/25 = 1, which is green. Above 100 the color is left unchanged.
    /// </summary>
    void ChangeColor(int index)
    {
        image = GetComponent<Image>();
        if ((index - 1) / 25 == 0)
        {
            image.color = ColorTrouble.ColorValue.red;
        }
        else if ((index - 1) / 25 == 1)
        {
            image.color = ColorTrouble.ColorValue.green;
        }
        else if ((index - 1) / 25 == 2)
        {
            image.color = ColorTrouble.ColorValue.yellow;
        }
        else if ((index - 1) / 25 == 3)
        {
            image.color = ColorTrouble.ColorValue.blue;
        }
        else
        {
            return;
        }
    }
}
