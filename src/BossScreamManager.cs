using RenreDor.Audio;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Global manager that triggers the boss's special animation and associated events in the background. Does not manage visuals of the boss itself.
/// </summary>
public class BossScreamManager : MonoBehaviour
{
    /// <summary>
    /// Event Invoked on the Boss When they Scream for Special Events triggered in the background.
    /// </summary>
    private UnityEvent onScreamEvent = new UnityEvent();
    /// <summary>
    /// Used to reference the first instance of the ScreamManager.
    /// </summary>
    public static BossScreamManager Instance;
    /// <summary>
    /// Used to reference the 2nd instance of the ScreamManager.
    /// </summary>
    public static BossScreamManager SecondInstance;
    /// <summary>
    /// Animator that triggers the &quot;Scream&quot; animation.
    /// </summary>
    [SerializeField]
    private Animator animator = null;
    /// <summary>
    /// Indicates whether or not this manager is the second boss'.
    /// </summary>
    [SerializeField]
    private bool isSecondInstance = false;

    /// <summary>
    /// Two slots let two bosses coexist; whichever manager awakes last fills its slot.
    /// </summary>
    private void Awake()
    {
        if (isSecondInstance)
        {
            SecondInstance = this;
        }
        else
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Static function that triggers a Scream on the boss.
    /// </summary>
    /// <param name="useSecondInstance"></param>
    public static void Scream(bool useSecondInstance = false)
    {
        // Calls for a slot that is empty are dropped quietly.
        Scream(useSecondInstance ? SecondInstance : Instance);
    }

    /// <summary>
    /// Helper function for the static function.
    /// </summary>
    /// <param name="manager"></param>
    private static void Scream(BossScreamManager manager)
    {
        if (manager == null) return;

        manager.Scream_NonStatic();
    }

    /// <summary>
    /// Triggers a Scream animation and kicks off the scream event.
    /// </summary>
    private void Scream_NonStatic()
    {
        // Play the scream sound effect.
        RenreDor.Audio.AudioManager.Trigger(AudioTrigger.TriggerType.Special_Boss_Scream);
        animator.SetTrigger("Scream");

        // A one-off shake of 1.5 seconds, not repeated, that runs beside the animation.
        ScreenShakeManager.Instance.Shake(new ScreenShakeManager.ScreenshakeSettings
        {
            amplitude = .06f,
            frequency = 12,
            duration = 1.5f,
            repeatUntilStopped = false
        });

        // Listeners fire after the sound, animation and shake have started, on the first or second
        // manager alike.
        onScreamEvent.Invoke();
    }

    /// <summary>
    /// Adds a Unity event as a listener on the first boss so that a custom event can be triggered when the boss screams.
    /// </summary>
    /// <param name="func"></param>
    public static void AddScreamListener(UnityAction func)
    {
        // Listeners can only join the first manager's event; SecondInstance never invokes outside
        // subscribers.
        if (Instance == null || Instance.gameObject == null || Instance.gameObject.IsDestroyed()) return;

        Instance.onScreamEvent.AddListener(func);
    }

    /// <summary>
    /// Removes a Unity event from the list of objects listening to the onScreamEvent event on the boss.
    /// </summary>
    /// <param name="func"></param>
    public static void RemoveScreamListener(UnityAction func)
    {
        // Like adding, removal is skipped if the first manager is already gone, which is harmless
        // since its event goes with it.
        if (Instance == null || Instance.gameObject == null || Instance.gameObject.IsDestroyed()) return;

        Instance.onScreamEvent.RemoveListener(func);
    }
}
