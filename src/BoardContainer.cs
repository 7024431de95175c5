/*
 * Shows or hides the board UI by setting the animator's Visible flag and the enemy region
 * indicators together, skipping either reference when missing; game over hides both.
 */
using Sirenix.Utilities;
using UnityEngine;

public class BoardContainer : MonoBehaviour
{
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private RenreDor.Combat.Interface.EnemyRegionIndicatorManager regionIndicators;

    public void OnGameOver()
    {
        ShowBoardUI(false);
    }

    public void ShowBoardUI(bool show = true)
    {
        if (!animator.SafeIsUnityNull())
        {
            animator.SetBool("Visible", show);
        }

        if (!regionIndicators.SafeIsUnityNull())
        {
            regionIndicators.ShowEnemyRegions(show);
        }
    }
}
