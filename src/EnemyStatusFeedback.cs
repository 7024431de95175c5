using RenreDor;
using RenreDor.Combat;
using RenreDor.Shared.RichText;
using TMPro;
using UnityEngine;

/// <summary>
/// Handels humanized feedback for status effects on enemies.
/// Text and sprites.
/// </summary>
public class EnemyStatusFeedback : MonoBehaviour
{
    /// <summary>
    /// Reference to the animator on the prefab.
    /// </summary>
    [SerializeField]
    private Animator animator = null;

    /// <summary>
    /// The tmp component on the prefab which displays the status feedback's text.
    /// </summary>
    [SerializeField]
    private TMP_Text effectNameText = null;

    /// <summary>
    /// The sprite renderer displaying the appropriate image for the status feedback.
    /// </summary>
    [SerializeField]
    private SpriteRenderer sprite = null;

    /// <summary>
    /// Configures the prefab to display the correct text and icon for a given StatusEffect, then plays its animation.
    /// </summary>
    /// <param name="effect"></param>
    public void ShowStatusEffect(StatusEffect effect)
    {
        // The text is formatted from the effect before the animation starts.
        effectNameText.text = RichTextHelpers.StatusFeedbackFormatter(effect);

        animator.SetTrigger("Appear");

        // If no mapping matches, StatusIconManager falls back to its default sprite data, which
        // may hold no sprite.
        sprite.sprite = StatusIconManager.Instance.GetSpriteDataForStatusEffect(effect).sprite;
    }

    /// <summary>
    /// Directly sets the desired icon and text for the prefab, then plays its animation.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="icon"></param>
    public void ShowTextAndIcon(string text, Sprite icon = null)
    {
        sprite.sprite = icon;
        // The caller's text is shown in small caps; it is not localized here.
        effectNameText.text = RichTextHelpers.smallcaps.ApplyToString(text);
        animator.SetTrigger("Appear");

        // The icon is set both before and after the trigger, so whatever happens in between, the
        // icon passed in is what remains.
        sprite.sprite = icon;
    }
}
