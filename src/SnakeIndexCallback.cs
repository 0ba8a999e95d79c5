/*
 * Level-list cell for the snake mode. ScrollCellIndex labels the cell with its one-based number
 * and picks its look from the LevelComplete and NEWESTLEVEL keys. The click handler, bound once in
 * Awake, reads the level back from the selected object's name. It stores that level with load mode
 * 2 in PlayerPrefs, resets LevelParam's start state and loads SampleScene. The nested ColorValue
 * class supplies the four colors used here.
 */
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SnakeIndexCallback : MonoBehaviour
{
    public Text text;
    private Image image;
    void Awake()
    {
        // Bound only once, because the handler captures no index; the cell's current name carries
        // the level instead.
        GetComponent<Button>().onClick.AddListener(ClickHandle);
    }

    void ClickHandle()
    {
        // The selected object is the clicked cell, whose name ScrollCellIndex set to its number.
        // The name is set only when text is assigned, and a non-numeric name makes int.Parse
        // throw.
        int _level = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        PlayerPrefs.SetInt("CURRENTLEVEL", _level);
        PlayerPrefs.SetInt("LOADSCENEMODE", 2); //set to the second load mode

        // Clears the resume state so the level starts from the beginning.
        ColorTrouble.LevelParam.instance.startPos = 0;
        ColorTrouble.LevelParam.instance.isContinue = false;

        //Soundcode
        if (SoundManager._soundManager)
        {
            SoundManager._soundManager.play("ui_button");
        }
        SceneManager.LoadScene("SampleScene");
    }

    void ScrollCellIndex(int idx)
    {
        idx++;
        string str = idx.ToString();
        if (text != null)
        {
            text.text = str;
            gameObject.name = str;
        }
        
        SetVisible(idx);
    }

    void SetVisible(int index)
    {
        // Same rules as the trouble list but with the snake keys. NEWESTLEVEL defaults to 1, so
        // level 1 is playable with no save data.
        if (PlayerPrefs.GetInt("LevelComplete" + index) > 0)
        {
            SetVisible(true);
        }
        else
        {
            int newest = PlayerPrefs.GetInt("NEWESTLEVEL", 1);
            if (newest == index)
            {
                SetCurrentVisible(true);
            }
            else
            {
                SetVisible(false);
            }
        }
    }

    void SetCurrentVisible(bool state)
    {
        GetComponent<Button>().interactable = state;
        // Current look: child 0 is shown and becomes the tint target, the number turns yellow, and
        // child 2 is hidden.
        transform.GetChild(0).gameObject.SetActive(state);
        transform.GetChild(1).GetComponent<Text>().color = ColorValue.yellow;
        transform.GetChild(1).gameObject.SetActive(state);
        transform.GetChild(2).gameObject.SetActive(!state);

        GetComponent<Button>().targetGraphic = transform.GetChild(0).GetComponent<Image>();
    }

    void SetVisible(bool state)
    {
        GetComponent<Button>().interactable = state;
        // Child 0 stays hidden in both states. Child 1 shows and child 2 hides only when the cell
        // is unlocked.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).GetComponent<Text>().color = Color.white;
        transform.GetChild(1).gameObject.SetActive(state);
        transform.GetChild(2).gameObject.SetActive(!state);

        GetComponent<Button>().targetGraphic = GetComponent<Image>();
    }

    void ChangeColor(int index)
    {
        image = GetComponent<Image>();
        // Same bands of 25 as in ScrollIndexCallback; for example, index 60 gives 59/25 = 2, which
        // is yellow.
        if ((index - 1) / 25 == 0)
        {
            image.color = ColorValue.red;
        }
        else if ((index - 1) / 25 == 1)
        {
            image.color = ColorValue.green;
        }
        else if ((index - 1) / 25 == 2)
        {
            image.color = ColorValue.yellow;
        }
        else if ((index - 1) / 25 == 3)
        {
            image.color = ColorValue.blue;
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Nested palette, so ColorValue in this class resolves here.
    /// </summary>
    static class ColorValue{
        public static Color blue = new Color(0.2784314f, 0.5254902f, 1f);
        public static Color green = new Color(0.2784314f, 1f, 0.29803923f);
        public static Color yellow = new Color(1f, 0.98039216f, 0.278431386f);
        public static Color red = new Color(1f, 0.2784314f, 0.3137255f);
    }
}
