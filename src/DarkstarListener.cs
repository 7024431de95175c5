/*
 * Shows the darkstar animation and hides the combat board UI while the event runs. When the event
 * ends, it shows the board again, but only if a start came first.
 */
using RenreDor.Combat;
using UnityEngine;

public class DarkstarListener : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    /// <summary>
    /// Set on every start and cleared only when the board is restored, so a second end without a
    /// new start does not show the board again.
    /// </summary>
    private bool showing = false;

    public void OnEventStart()
    {
        animator.SetBool("Show", true);
        if (CombatManager.Instance != null)
        {
            CombatManager.Instance.boardManager.ShowBoardUI(false);
        }
        this.showing = true;
    }

    public void OnEventEnd()
    {
        animator.SetBool("Show", false);
        if (CombatManager.Instance != null && showing)
        {
            CombatManager.Instance.boardManager.ShowBoardUI(true);
            this.showing = false;
        }
    }
}
