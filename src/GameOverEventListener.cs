/*
 * Forwards the combat manager's after-game-over event to a UnityEvent set up on this object. It
 * subscribes in Start and unsubscribes in OnDestroy, and it skips both when there is no
 * CombatManager instance.
 */
using UnityEngine;
using UnityEngine.Events;
using RenreDor.Combat;

public class GameOverEventListener : MonoBehaviour
{
    public UnityEvent DoOnGameOver = new UnityEvent();

    /// <summary>
    /// Kept in a field so that OnDestroy can remove the exact delegate that was added.
    /// </summary>
    private UnityAction gameOverAction;

    private void Start()
    {
        gameOverAction = delegate
        {
            DoOnGameOver.Invoke();
        };
        CombatManager.Instance?.OnAfterGameOver.AddListener(gameOverAction);
    }

    private void OnDestroy()
    {
        CombatManager.Instance?.OnAfterGameOver.RemoveListener(gameOverAction);
    }
}
