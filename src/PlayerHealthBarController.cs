/*
 * Draws health as a bar and a current/max label. The fill slides left in proportion to missing
 * health. One mask's right padding, (1 − health fraction) × width, trims the bar at the health
 * edge. A second mask leaves a thin glimmer strip just inside that edge.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthBarController : MonoBehaviour
{
    [SerializeField] private RectTransform rectTransform;
    [SerializeField] private RectMask2D healthBarMask;
    [SerializeField] private RectMask2D glimmerMask;

    [SerializeField] private float glimmerWidth = 1;

    [SerializeField] private TMP_Text healthText;

    [SerializeField] private RectTransform healthBarFillTransform;

    private int maximumValue;
    private int currentValue;
    private const float healthBarFillOffsetAmt = 0.1f;
    private float healthBarWidth;
    
    public void SetHealth(int curHealth, int maxHealth, bool animate = true)
    {
        this.currentValue = curHealth;
        this.maximumValue = maxHealth;
        
        // This is float division, so a maxHealth of 0 yields Infinity or NaN rather than an
        // exception.
        float newNormalizedHealthValue = (float) curHealth / maxHealth;
        
        //Update the health bar rect transform
        healthBarWidth = healthBarFillTransform.rect.width;

        // The fill leads the edge by a tenth of its width, capped at full. For example, 30/100
        // gives 0.4, placing the fill at −0.6 times its width; full health gives 0.
        float yourNewHealthBarPos = Mathf.Min(1, newNormalizedHealthValue + healthBarFillOffsetAmt); //returns 1 the if the calc is more than 1
        
        this.healthBarFillTransform.anchoredPosition = new Vector2((yourNewHealthBarPos - 1) * healthBarWidth, 0);
        
        //Clamp the healthBar mask 
        this.healthBarMask.padding = new Vector4(
            healthBarMask.padding.x,
            healthBarMask.padding.y,
            (1 - newNormalizedHealthValue) * rectTransform.rect.width,
            healthBarMask.padding.w
            );

        // The visible glimmer strip is glimmerWidth/2 wide, ending at the health edge. For
        // example, width 200, 30% health and glimmer 1 give a left padding of 59.5 and a right
        // padding of 140.
        this.glimmerMask.padding = new Vector4(
            (newNormalizedHealthValue) * rectTransform.rect.width- glimmerWidth/2,
            glimmerMask.padding.y,
            (1 - newNormalizedHealthValue) * rectTransform.rect.width,
            glimmerMask.padding.w
        );

        //Set to the text
        healthText.text = $"{curHealth}/{maxHealth}";
    }
}
