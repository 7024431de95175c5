/*
 * Holds grid layout values: items per row (default 8) and spacing (default 40).
 */
using UnityEngine;

public class EnemyParadeHelper : MonoBehaviour
{
    public int itemsPerRow = 8;
    public float spacing = 40;

}
