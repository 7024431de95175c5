using UnityEngine;

/// <summary>
/// The second boss's moon, turned together with the board when it spins.
/// </summary>
public class Boss2MoonSpinner : MonoBehaviour
{
    public static Boss2MoonSpinner Instance;
    public Transform targetTransform;

    void Awake()
    {
        Instance = this;
    }
}
