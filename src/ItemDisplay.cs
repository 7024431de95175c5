/*
 * Shows one owned item with its icon, tooltip terms and a ghost overlay that plays an Activate
 * trigger when the item activates. It also exposes the point the acquisition animation flies
 * toward and the effect played on arrival.
 */
using System.Collections.Generic;
using RenreDor.Interface;
using RenreDor.Items;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VFX;

public class ItemDisplay : MonoBehaviour
{
    [SerializeField] private Image backplate;

    [SerializeField] private Image ghostImage;

    [SerializeField] private Animator ghostAnimator;

    [SerializeField] private Image glow;

    [SerializeField] private Tooltipable tooltipable;

    [SerializeField] public Transform itemAcquisitionCenterOffset;

    [SerializeField] private VisualEffect acquisitionVFX;

    public void Start()
    {
        // Works on a copy of the material, so changes to this backplate leave the shared asset and
        // other displays untouched.
        this.backplate.material = global::UnityEngine.Object.Instantiate<Material>(this.backplate.material);
    }

    public void Initialize(Sprite mainSprite, List<DefinedTerm> terms, ItemKey itemKey = ItemKey.Null)
    {
        this.backplate.sprite = mainSprite;
        this.ghostImage.sprite = mainSprite;
        this.tooltipable.OverrideTooltipTerms(terms);
        // ItemKey.Null registers no activation callback, so the ghost never animates for such a
        // display.
        if (itemKey != ItemKey.Null)
        {
            ItemDataManager.AddItemActivationCallback(itemKey, new ItemDataManager.ItemActivationCallback(this.OnActivated));
        }
    }

    public void OnActivated()
    {
        // Unity's overloaded == makes this true once the component is destroyed, so a late
        // activation callback returns instead of touching a dead animator.
        if (this == null || base.gameObject == null || this.ghostAnimator == null)
        {
            return;
        }
        this.ghostAnimator.SetTrigger("Activate");
    }

    private void OnDestroy()
    {
    }

    public void PlayAcquisitionVFX()
    {
        this.acquisitionVFX.Play();
    }
}
