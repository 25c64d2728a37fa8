/*
 * Holds the player's score, which the check systems raise and End shows.
 */
using UnityEngine;

public class PointsSystem : MonoBehaviour
{
    [SerializeField] public int userPoints;
}
