using UnityEngine;

/// <summary>
/// Listens for invocations of the global BossScreamManager's Scream function. For the second boss (Ydisar), or others that need a different scream.
/// </summary>
public class Boss2ScreamListener : MonoBehaviour
{
    /// <summary>
    /// Animator that triggers the actual &quot;Scream&quot; animation.
    /// </summary>
    [SerializeField] private Animator animator = null;

    /// <summary>
    /// Subscribes on enable and unsubscribes on disable, so a disabled listener misses screams.
    /// </summary>
    private void OnEnable()
    {
        // This only reaches the first manager; if Instance is missing or destroyed at this moment
        // the add is silently skipped and is not retried.
        BossScreamManager.AddScreamListener(OnScream);
    }

    private void OnDisable()
    {
        BossScreamManager.RemoveScreamListener(OnScream);
    }

    /// <summary>
    /// Triggers the &quot;Scream&quot; animation on the animator when the boss screams.
    /// </summary>
    private void OnScream()
    {
        animator.SetTrigger("Scream");
    }
}
