using RenreDor.Cards;
using UnityEngine;
using RenreDor.Sigils.Definitions;
using RenreDor.SceneManagement;
/// <summary>
/// Draws a specific card for the tutorial.
/// </summary>
public class FixedCardSupport : MonoBehaviour
{
    public SigilDefinition sigil;
    private SigilDefinition sigil_safe; // Copy of the sigil definition, so we don't modify the original asset.
    [SerializeField]
    private Card card;

    /// <summary>
    /// Grabs the Card on the same object whenever the component is edited in the inspector.
    /// </summary>
    private void OnValidate()
    {
        card = GetComponent<Card>();
    }

    private void Start()
    {
        // Prevent drawing the card until after the boot sequence.
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }

        // The copy is changed in place of the asset; Init runs only here, so the Redraw overload
        // that takes a new sigil skips it.
        sigil_safe = sigil.Copy();
        sigil_safe.Init();
        sigil_safe.SetDefaultPreview();
        card.InitializeFromPool(sigil_safe);
    }

    /// <summary>
    /// Replaces the shown sigil with a fresh copy of the new one, then rebuilds the card.
    /// </summary>
    public void Redraw(SigilDefinition newSigil, bool resetPosition = true, bool keeepCardScale = false)
    {
        sigil = newSigil;
        sigil_safe = newSigil.Copy();
        sigil_safe.SetDefaultPreview();
        Redraw(resetPosition, keeepCardScale);
    }

    public void Redraw(bool resetPosition = true, bool keepCardScale = false)
    {
        // The value kept here is the card's scale, not its position; it is put back after the pool
        // rebuild if asked.
        Vector3 oldPos = card.transform.localScale;
        card.CleanupForPool();
        // A pool cleanup followed by a fresh init rebuilds the card from the current copy;
        // resetPosition decides whether it moves back to its place.
        card.InitializeFromPool(sigil_safe, null, resetPosition);
        if (keepCardScale)
        {
            card.transform.localScale = oldPos;
        }
    }

    public Card GetCard()
    {
        return card;
    }
}
