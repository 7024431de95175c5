using UnityEngine;

/// <summary>
/// Controls an animated volume that can be pulsed from anywhere through a shared instance.
/// </summary>
public class MoonGrowVolume : MonoBehaviour
{
    /// <summary>
    /// The most recently awakened instance.
    /// </summary>
    public static MoonGrowVolume Instance;
    /// <summary>
    /// Animator that plays the pulse animation.
    /// </summary>
    [SerializeField]
    private Animator animator;

    /// <summary>
    /// The last MoonGrowVolume to awake becomes the shared instance, so a later one replaces an
    /// earlier one.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Triggers the pulse animation on the shared instance.
    /// </summary>
    public static void Pulse()
    {
        // Pulse is a silent no-op until an instance with an animator exists, so callers need no
        // null check.
        if (Instance == null || Instance.animator == null)
        {
            return;
        }

        Instance.animator.SetTrigger("Pulse");
    }
}
