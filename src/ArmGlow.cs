using RenreDor.Audio;
using UnityEngine;

/// <summary>
/// Handels opacity of glow under cards when hovered.
/// Arm's opacity is handled here.
/// </summary>
public class ArmGlow : MonoBehaviour
{
    /// <summary>
    /// The animator that controls the arm glow under the card.
    /// </summary>
    [SerializeField] private Animator animator = null;

    /// <summary>
    /// These names carry the ArmGlow_ prefix, so they may be hooked up by name from events or
    /// animations; renaming them can break those links.
    /// </summary>
    public void ArmGlow_StartHover()
    {
        animator.SetBool("Visible", true);
    }

    public void ArmGlow_StopHover()
    {
        animator.SetBool("Visible", false);
    }
   
}
