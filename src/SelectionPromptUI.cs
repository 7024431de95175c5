using RenreDor.Items;
using RenreDor.Menu;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using TMPro;
using I2.Loc;

/// <summary>
/// Controls UI for selecting an instance of a given sigil during gameplay (for choices during resolution triggers).
/// </summary>
public class SelectionPromptUI : MonoBehaviour
{
    /// <summary>
    /// Animator that controls sliding the UI toward the screen.
    /// </summary>
    [SerializeField]
    private Animator animator = null;
    /// <summary>
    /// The text displayed in the prompt.
    /// </summary>
    [SerializeField]
    private TMP_Text tmp = null;
    /// <summary>
    /// The name of the sigil that the prompt is attempting to select a trigger of.
    /// </summary>
    [SerializeField]
    private TMP_Text nameText = null;
    /// <summary>
    /// Holds routines for adjusting the position of the nameText and its filigree depending on the size of the name.
    /// </summary>
    [SerializeField]
    private PileInfo pileInfo;
    /// <summary>
    /// Whether or not the prompt is visible.
    /// </summary>
    private bool showing = false;
    [SerializeField] private SpriteRenderer filligree;

    /// <summary>
    /// Slides the prompt into view.
    /// </summary>
    public void Show()
    {
        if (animator == null) return;

        // The animator check comes first, so without an animator the showing flag is never
        // changed.
        showing = true;
        animator.SetBool("Show", true);
    }

    /// <summary>
    /// Removes the prompt from view.
    /// </summary>
    public void Hide()
    {
        if (animator == null) return;

        showing = false;
        animator.SetBool("Show", false);
    }

    /// <summary>
    /// Changes the text of the prompt.
    /// </summary>
    /// <param name="text"></param>
    public void SetText(string text)
    {
        tmp.text = text;
    }

    /// <summary>
    /// Sets the title of the sigil name button.
    /// </summary>
    /// <param name="item"></param>
    public void SetNameTextFromItem(ItemKey item)
    {
        // The name comes straight from the item key's localized name, with no targeting
        // formatting.
        nameText.text = ItemDefinition.GetLocalizedNameFromKey(item);
    }

    /// <summary>
    /// Sets the title of the sigil name prompt.
    /// </summary>
    /// <param name="sourceSigil">The sigil that is being selected for.</param>
    public void SetNameText(SigilDefinition sourceSigil)
    {
        if (sourceSigil != null)
        {
            // Both branches apply the same targeting format; a null sigil gets the localized
            // fallback title.
            nameText.text = RichTextHelpers.TargetingCardSourceFormatter(sourceSigil.GetLocalizedName());
        }
        else
        {
            nameText.text = RichTextHelpers.TargetingCardSourceFormatter(ScriptLocalization.UI_Selection.FallbackTitle);
        }
    }

    /// <summary>
    /// Sets the title of the selection prompt.
    /// NOTE: Please wrap TMProSubstitutions around anything to be localized, or pass the value in subbed ahead of time.
    /// </summary>
    /// <param name="raw"></param>
    public void SetNameTextRaw(string raw)
    {
        // Raw text is only formatted here, so any localization must be done before it is passed
        // in.
        nameText.text = RichTextHelpers.TargetingCardSourceFormatter(raw);
    }

    /// <summary>
    /// Called after text changes for reposition logic.
    /// </summary>
    public void OnAfterTextChange()
    {
        // Call this after any text setter so the name text and filigree fit the new text length.
        pileInfo.OnTextChange(this, nameText, tmp, filligree);
    }
}
