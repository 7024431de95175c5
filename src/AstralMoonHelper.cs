using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches on the moon visuals of the final-boss zone once the astral figure has appeared.
/// </summary>
public class AstralMoonHelper : MonoBehaviour
{
    public static AstralMoonHelper Instance;
    public List<GameObject> moons = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public void EnableMoons()
    {
        foreach (var moon in moons)
        {
            moon.SetActive(true);
        }
    }
}
