/*
 * Activates one random environment object on Awake and avoids repeating the previous pick, which
 * is held in a static field.
 */
using System.Collections.Generic;
using UnityEngine;

public class Random_Env_Loader : MonoBehaviour
{
    public static int lastObj = 0;
    public List<GameObject> gameObjects;

    public void Awake()
    {
        var ind = Random.Range(0, gameObjects.Count);
        if (ind == lastObj)
        {
            // Example: with 3 objects and a previous pick of 2, a roll of 2 becomes 3 and wraps to
            // 0.
            ind++;
            if (ind >= gameObjects.Count)
                ind = 0;
        }

        gameObjects[ind].SetActive(true);
        lastObj = ind;
    }
}
