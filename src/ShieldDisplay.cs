/*
 * Shows a shield value and a pending "+" value on two TextMeshPro labels, redrawing at most once
 * per frame after either property has been set.
 */
using System.Collections.Generic;
using RenreDor.Audio;
using TMPro;
using UnityEngine;


public class ShieldDisplay : MonoBehaviour
{
    [SerializeField] private List<GameObject> potentialShieldDisplayItems;
    private int _shieldAmount = 0;
    private int _shieldPotentialAmount = 0;
    private bool isDirty = false;

    public int ShieldAmount
    {
        get => _shieldAmount;
        set
        {
            if (_shieldAmount != value)
            {
                _shieldAmount = value;
            }
            // The display is marked dirty even when the value has not changed, so assigning the
            // same number still triggers a redraw.
            isDirty = true;
        }
    }
    
    public int ShieldPotentialAmount
    {
        get => _shieldPotentialAmount;
        set
        {
            if (_shieldPotentialAmount != value)
            {
                _shieldPotentialAmount = value;
            }
            isDirty = true;
        }
    }
    
    [SerializeField] private TextMeshPro primaryShieldText;
    [SerializeField] private TextMeshPro potentialShieldText;
    
    private void Start()
    {
        
    }

    private void Update()
    {
        if (isDirty)
        {
            Redraw();
        }
    }

    private void Redraw()
    {
        isDirty = false;
        primaryShieldText.text = _shieldAmount.ToString();
        potentialShieldText.text = $"+{_shieldPotentialAmount}";
        
        // The extra items are shown only while the potential amount is non-zero. For example, a
        // value of 0 hides them while the label still reads +0.
        potentialShieldDisplayItems.ForEach(obj => obj.SetActive(_shieldPotentialAmount != 0));
    }

    /// <summary>
    /// Redraws at once instead of waiting for Update, and clears the dirty flag.
    /// </summary>
    public void ForceRedraw()
    {
        // Really just to make sure its drawn when activated
        Redraw();
    }
}
