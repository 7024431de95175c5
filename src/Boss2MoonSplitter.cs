/*
 * Lets other code switch the scene between the shattered and whole moon through a static handle,
 * which is set on Awake and cleared on destroy only if it still points here.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss2MoonSplitter : MonoBehaviour
{
    public static Boss2MoonSplitter Instance;
    public GameObject ShatteredMoon, NormalMoon;

    public List<GameObject> moonspawnEffects;

    void Awake()
    {
        Instance = this;
    }

    public static void SplitMoon(bool splitMoon)
    {
        if (Instance == null)
            return;

        Instance.ShatteredMoon.SetActive(splitMoon);
        Instance.NormalMoon.SetActive(!splitMoon);
        // Every spawn effect is switched on whether splitMoon is true or false.
        Instance.moonspawnEffects.ForEach(moon => { moon.SetActive(true); });
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}
