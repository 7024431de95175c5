/*
 * Switches a RectTransform between two preset heights, which keeps its width as it is, so a
 * placement hitbox can grow and shrink on request.
 */
using UnityEngine;


namespace RenreDor.UI.Utilities{
public class PlacementHitboxController : MonoBehaviour
{
    [SerializeField] private RectTransform rectTransform;
    [SerializeField] private float expandedHeight;
    [SerializeField] private float contractedHeight;
    
    public void ExpandHitBox()
    {
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, expandedHeight );
    }
    public void ContractHitbox() { rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, contractedHeight); }
}
}
