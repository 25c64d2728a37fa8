/*
 * Holds the shared answer code: 0 nothing, 1 lock, 2 link, 3 data.
 */
using UnityEngine;

public class Number : MonoBehaviour
{
    [SerializeField] public int num;
}
