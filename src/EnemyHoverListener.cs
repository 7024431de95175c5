using System.Collections.Generic;
using RenreDor.Audio;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Passes on information about being hovered to various other elements around an enemy's region.
/// </summary>
public class EnemyHoverListener : MonoBehaviour
{
    /// <summary>
    /// Listeners that should begin responding to an enemy being hovered over.
    /// </summary>
    [SerializeField]
    private UnityEvent onHoverStart = new UnityEvent();

    /// <summary>
    /// Listeners that should stop responding to an enemy being hovered over.
    /// </summary>
    [SerializeField]
    private UnityEvent onHoverStop = new UnityEvent();

    /// <summary>
    /// The enemy name of the enemy whose region the current instance of the object should subscribe to.
    /// </summary>
    [SerializeField]
    private string enemyToListenTo;

    /// <summary>
    /// A mapping of enemies to the listeners subscribing to information about their hover states.
    /// </summary>
    public static Dictionary<string, List<EnemyHoverListener>> listenerMapping = new Dictionary<string, List<EnemyHoverListener>>();

    /// <summary>
    /// (Static Function) Triggers the onHoverStop events on all instances of EnemyHoverListener that have subscribed to an enemy with a matching internal name.
    /// </summary>
    /// <param name="enemy_internalName"></param>
    public static void TriggerEnemyHoverEnd(string enemy_internalName)
    {
        // A name with no listeners is ignored; the lookup matches the internal name exactly.
        if (listenerMapping == null || !listenerMapping.ContainsKey(enemy_internalName)) return;

        
        // A listener that reacts by destroying itself changes this list, which would break the
        // loop.
        foreach (var listener in listenerMapping[enemy_internalName])
        {
            listener.onHoverStop.Invoke();
        }
    }

    /// <summary>
    /// (Static Function) Triggers the onHoverStart functions on all instances of EnemyHoverListener that have subscribed to an enemy with a matching internal name.
    /// </summary>
    /// <param name="enemy_internalName"></param>
    public static void TriggerEnemyHoverStart(string enemy_internalName)
    {
        if (listenerMapping == null || !listenerMapping.ContainsKey(enemy_internalName)) return;


        foreach (var listener in listenerMapping[enemy_internalName])
        {
            listener.onHoverStart.Invoke();
        }
    }

    /// <summary>
    /// Awake.
    /// </summary>
    private void Awake()
    {
        // Registers in Awake, so a listener disabled at load is still in the mapping and still
        // gets invoked.
        TryAddListener();
    }

    /// <summary>
    /// Attempts to add this instance of EnemyHoveerListener to the enemy mapping.
    /// Returns true if the listener was added on the way out of the function, false otherwise.
    /// </summary>
    /// <returns></returns>
    private bool TryAddListener()
    {
        // The static mapping outlives scenes, so any stale entry goes only when the object is
        // destroyed.
        if (listenerMapping == null)
        {
            listenerMapping = new Dictionary<string, List<EnemyHoverListener>>();
        }

        if (!listenerMapping.ContainsKey(enemyToListenTo))
        {
            listenerMapping.Add(enemyToListenTo, new List<EnemyHoverListener>());
        }

        // Contains stops a second add of the same instance, so each listener fires once per hover
        // event.
        if (!listenerMapping[enemyToListenTo].Contains(this))
        {
            listenerMapping[enemyToListenTo].Add(this);
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Attempts to remove this instance of EnemyHoverListener from the Enemy Mapping. Returns true if it was removed on the way out of the function, false otherwise.
    /// </summary>
    /// <returns></returns>
    private bool TryRemoveListener()
    {
        if (listenerMapping == null || !listenerMapping.ContainsKey(enemyToListenTo))
        {
            return false;
        }
        else
        {
            // Empty lists are left in the mapping after their last listener is removed.
            return listenerMapping[enemyToListenTo].RemoveAll(item => item == this) > 0;
        }
    }

    /// <summary>
    /// Attempts to remove the EnemyHoverListener from the enemy mapping of the class on destruction (in case the object is somehow destroyed and the listenerMapping is still alive).
    /// </summary>
    private void OnDestroy()
    {
        TryRemoveListener();
    }
}
