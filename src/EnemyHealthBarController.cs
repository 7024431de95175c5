using UnityEngine;

/// <summary>
/// Enemy health bar fade in animation controller.
/// </summary>
public class EnemyHealthBarController : MonoBehaviour
{
    /// <summary>
    /// The animator that plays the fade in animation for the enemy health bar.
    /// </summary>
    [SerializeField]
    private Animator animator = null;

    /// <summary>
    /// Makes the heal bar visible if true.
    /// </summary>
    /// <param name="visible">If ture, the health bar's sprite showing will be played.</param>
    public void SetVisible(bool visible)
    {
        // Drives the "Visible" bool, so passing false plays the hide side of the same animator.
        animator.SetBool("Visible", visible);
    }
}
