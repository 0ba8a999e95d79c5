/*
 * Applies one of the four game colors to the player's trail and particles.
 */
using UnityEngine;

namespace ColorTrouble
{
public class TroublePlayer : MonoBehaviour {

    ParticleSystem.MainModule psMain;
    TrailRenderer tr;

    void Awake()
    {
        tr = transform.GetComponentInChildren<TrailRenderer>();
        ParticleSystem ps = transform.GetComponentInChildren<ParticleSystem>();
        if (ps != null)
        {
            psMain = ps.main;
        }
        
    }

    /// <summary>
    /// Maps the enum to a ColorValue entry, using blue for any unlisted value. It then sets the
    /// trail's start and end colors and the particle start color to it and returns it. It expects a
    /// TrailRenderer among the children.
    /// </summary>
    public Color ChangePlayerColor(ColorTrouble.Colors color)
    {
        Color retColor = ColorTrouble.ColorValue.blue;
        switch (color)
        {
            case ColorTrouble.Colors.Blue:
                retColor = ColorTrouble.ColorValue.blue;
                break;
            case ColorTrouble.Colors.Green:
                retColor = ColorTrouble.ColorValue.green;
                break;
            case ColorTrouble.Colors.Yellow:
                retColor = ColorTrouble.ColorValue.yellow;
                break;
            case ColorTrouble.Colors.Red:
                retColor = ColorTrouble.ColorValue.red;
                break;
            default:
                break;
        }
        tr.startColor = retColor;
        tr.endColor = retColor;
        psMain.startColor = retColor;
        return retColor;
    }
}
}
