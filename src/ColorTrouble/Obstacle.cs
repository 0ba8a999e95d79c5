/*
 * Colored obstacle whose sprite tint, particle start color and GameObject name follow a chosen
 * Colors value. Awake caches the child SpriteRenderer and particle main module. In the editor,
 * Update reapplies the color whenever the inspector value changes, and ChangeObstacleColor applies
 * a color and returns the resulting Color. The name it writes matters to PlayerMovement, which
 * ignores collisions with objects whose name contains the player's own name. On any collision the
 * obstacle switches off its movement and rotation scripts, so it stays where it was hit.
 */
using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// Lets Update run outside Play mode, so inspector color changes show up right away.
    /// </summary>
    [ExecuteInEditMode]
    public class Obstacle : MonoBehaviour
    {
        public Colors chooseColor;
        SpriteRenderer sr;
        /// <summary>
        /// Last applied color, compared with chooseColor so that recoloring happens only on a
        /// change.
        /// </summary>
        Colors currentColor;

        ParticleSystem ps;
        /// <summary>
        /// MainModule is a struct handle into the particle system, so setting startColor on this
        /// cached copy still changes the system.
        /// </summary>
        ParticleSystem.MainModule mm;

        void Awake()
        {
            sr = GetComponentInChildren<SpriteRenderer>();
            ps = GetComponentInChildren<ParticleSystem>();
            if (ps != null)
            {
                mm = ps.main;
            }
            // Seeds currentColor without recoloring, so Update does nothing until chooseColor is
            // edited.
            currentColor = chooseColor;
        }
        private void Update()
        {
            // Application.isEditor is also true in Play mode inside the editor, so this runs there
            // too, but never in a build.
            if (Application.isEditor && currentColor != chooseColor)
            {
                currentColor = chooseColor;
                ChangeObstacleColor(currentColor);
            }
        }

        /// <summary>
        /// Each case sets the sprite color, sets the particle start color when a particle system
        /// exists, and renames the object, then returns that color. Any unlisted enum value falls
        /// back to blue.
        /// </summary>
        public Color ChangeObstacleColor(Colors color)
        {
            switch (color)
            {
                case Colors.Blue:
                    // Fetches the renderer again if the cached one is null.
                    if (sr == null)
                    {
                        sr = GetComponentInChildren<SpriteRenderer>();
                    }
                    sr.color = ColorValue.blue;
                    if (ps != null) {
                        mm.startColor = ColorValue.blue;
                    }
                    // PlayerMovement's collision check compares names, so this name decides which
                    // player passes through without losing.
                    gameObject.name = "Blue";
                    return ColorValue.blue;
                case Colors.Green:
                    if (sr == null)
                    {
                        sr = GetComponentInChildren<SpriteRenderer>();
                    }
                    sr.color = ColorValue.green;
                    if (ps != null)
                    {
                        mm.startColor = ColorValue.green;
                    }
                    gameObject.name = "Green";
                    return ColorValue.green;
                case Colors.Yellow:
                    if (sr == null)
                    {
                        sr = GetComponentInChildren<SpriteRenderer>();
                    }
                    sr.color = ColorValue.yellow;
                    if (ps != null)
                    {
                        mm.startColor = ColorValue.yellow;
                    }
                    gameObject.name = "Yellow";
                    return ColorValue.yellow;
                case Colors.Red:
                    if (sr == null)
                    {
                        sr = GetComponentInChildren<SpriteRenderer>();
                    }
                    sr.color = ColorValue.red;
                    if (ps != null)
                    {
                        mm.startColor = ColorValue.red;
                    }
                    gameObject.name = "Red";
                    return ColorValue.red;
                default:
                    if (sr == null)
                    {
                        sr = GetComponentInChildren<SpriteRenderer>();
                    }
                    sr.color = ColorValue.blue;
                    if (ps != null)
                    {
                        mm.startColor = ColorValue.blue;
                    }
                    gameObject.name = "Blue";
                    return ColorValue.blue;
            }
        }

        /// <summary>
        /// Disables each movement and rotation script found on this object, leaving it frozen after
        /// the first contact; scripts that are absent are skipped.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D collision)
        {
            RotationScript rotationScript = GetComponent<RotationScript>();

            if (rotationScript != null)
            {
                rotationScript.enabled = false;
            }


            TrignometricMovement trignometricMovement = GetComponent<TrignometricMovement>();
            
            if (trignometricMovement != null)
            {
                trignometricMovement.enabled = false;
            }

            TrignometricRotation trignometricRotation = GetComponent<TrignometricRotation>();

            if (trignometricRotation != null)
            {
                trignometricRotation.enabled = false;
            }
        }
    }
}
