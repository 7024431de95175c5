/*
 * Sets the animator's "Show" bool true when an encounter starts and false when it ends.
 */
using UnityEngine;

public class MoonGlowListener : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    public void OnEncounterStart()
    {
        animator.SetBool("Show", true);
    }

    public void OnEncounterEnd()
    {
        animator.SetBool("Show", false);
    }
}
