/*
 * Each frame, the hitbox image takes UI raycasts only while SelectionManager reports a selection
 * in progress; at all other times pointer input passes through it.
 */
using UnityEngine;
using UnityEngine.UI;
using RenreDor.Combat.Selection;

public class CardPreviewHitboxManager : MonoBehaviour
{
    [SerializeField] private Image hitBoxImage;

    private void Update()
    {
        if (SelectionManager.Instance != null && SelectionManager.Instance.IsInSelection())
        {
            hitBoxImage.raycastTarget = true;
        }
        else
        {
            hitBoxImage.raycastTarget = false;
        }
    }
}
