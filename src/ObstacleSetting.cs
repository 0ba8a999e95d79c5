/*
 * Sets up an obstacle in the editor outside play mode: each frame it picks the sprite and collider
 * for the chosen shape, tints and renames the object, and adds or removes motion components to
 * match the inspector checkboxes. The shape handlers run first, so the trigger flag set afterwards
 * also covers a collider they have just added. The collider is swapped only when the chosen shape
 * differs from the last one handled.
 */
using ColorTrouble;
using UnityEngine;

[ExecuteInEditMode]
public class ObstacleSetting : MonoBehaviour
{
    [Header("非编辑区域")]
    public Sprite[] Shapes;

    [Header("形状")]
    [Space(20f)]
    public Shape shape;
    /// <summary>
    /// Last shape whose collider was set up; it is not serialized and starts at Square, so a new
    /// Square obstacle gets no collider from SquareBehaviour until its shape changes.
    /// </summary>
    private Shape currentShape;

    [Header("颜色")]
    public RefreshObstacleColor.NewColor color;

    [Header("是否需要旋转(来回旋转)")]
    public bool NeedRotate;

    [Header("是否需要旋转(360°旋转)")]
    public bool NeedRotateAround;

    [Header("是否需要缩放")]
    public bool NeedScaling;

    [Header("是否需要位移")]
    public bool NeedTrans;
    public enum Shape
    {
        Square,Circle,Triangle
    }
    /// <summary>
    /// Looked up on each access, so every use needs a SpriteRenderer on this object.
    /// </summary>
    private SpriteRenderer sprite { get { return GetComponent<SpriteRenderer>(); } }
    void Start()
    {
        
    }

    
    void Update()
    {
        // Without this check, the ExecuteInEditMode updates would also rebuild colliders and
        // components during play.
        if (Application.isEditor && (!Application.isPlaying))
        {
            switch (shape)
            {
                case Shape.Square:
                    SquareBehaviour();
                    break;
                case Shape.Circle:
                    CircleBehaviour();
                    break;
                case Shape.Triangle:
                    TriangleBehaviour();
                    break;
            }

            if (GetComponent<Collider2D>())
            {
                transform.GetComponent<Collider2D>().isTrigger = true;
            }
            sprite.color = RefreshObstacleColor.GetNewColor(color);
            // The name is the color value's name followed by the sibling index, so an obstacle
            // with color C at index 3 becomes C3.
            this.gameObject.name = color.ToString() + transform.GetSiblingIndex().ToString();

            // Each flag below maps to one component, which is added when the flag is checked and
            // missing and removed when it is unchecked, so unchecking a flag also discards that
            // component's settings.
            if (NeedRotate)
            {
                if (!GetComponent<TrignometricRotation>())
                {
                    this.gameObject.AddComponent<TrignometricRotation>();
                }
            }
            else
            {
                if (GetComponent<TrignometricRotation>())
                {
                    // DestroyImmediate is used because Destroy cannot run in edit mode.
                    DestroyImmediate(GetComponent<TrignometricRotation>());
                }
            }

            if (NeedRotateAround)
            {
                if (!GetComponent<RotationScript>())
                {
                    this.gameObject.AddComponent<RotationScript>();
                }
            }
            else
            {
                if (GetComponent<RotationScript>())
                {
                    DestroyImmediate(GetComponent<RotationScript>());
                }
            }

            if (NeedScaling)
            {
                if (!GetComponent<TrignometricScale>())
                {
                    this.gameObject.AddComponent<TrignometricScale>();
                }
            }
            else
            {
                if (GetComponent<TrignometricScale>())
                {
                    DestroyImmediate(GetComponent<TrignometricScale>());
                }
            }

            if (NeedTrans)
            {
                if (!GetComponent<TrignometricMovement>())
                {
                    this.gameObject.AddComponent<TrignometricMovement>();
                }
            }
            else
            {
                if (GetComponent<TrignometricMovement>())
                {
                    DestroyImmediate(GetComponent<TrignometricMovement>());
                }
            }

        }
    }
    void SquareBehaviour()
    {
        
        // Shapes must hold at least three sprites, in Square, Circle, Triangle order, to match the
        // indexes used here.
        sprite.sprite = Shapes[0];

        // Any existing Collider2D of any type is replaced, and the sprite is set first, so the new
        // collider is added with the new sprite already in place.
        if (shape != currentShape)
        {
            if (GetComponent<Collider2D>())
            {
                DestroyImmediate(GetComponent<Collider2D>());
                this.gameObject.AddComponent<BoxCollider2D>();
            }
            else
            {
                this.gameObject.AddComponent<BoxCollider2D>();
            }
            currentShape = shape;
            
        }
    }
    void CircleBehaviour()
    {

        sprite.sprite = Shapes[1];

        if (shape != currentShape)
        {
            if (GetComponent<Collider2D>())
            {
                DestroyImmediate(GetComponent<Collider2D>());
                // Circle and triangle both use a PolygonCollider2D, so switching between them
                // still replaces it with a fresh one.
                this.gameObject.AddComponent<PolygonCollider2D>();
            }
            else
            {
                this.gameObject.AddComponent<PolygonCollider2D>();
            }
            currentShape = shape;
        }
    }

    void TriangleBehaviour()
    {

        sprite.sprite = Shapes[2];

        if (shape != currentShape)
        {
            if (GetComponent<Collider2D>())
            {
                DestroyImmediate(GetComponent<Collider2D>());
                this.gameObject.AddComponent<PolygonCollider2D>();
            }
            else
            {
                this.gameObject.AddComponent<PolygonCollider2D>();
            }
            currentShape = shape;
        }
    }
}
