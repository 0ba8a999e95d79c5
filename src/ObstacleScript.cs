/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using ColorTrouble;

public class ObstacleScript : MonoBehaviour
{

}
