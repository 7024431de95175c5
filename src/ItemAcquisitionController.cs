/*
 * Animates a newly gained card, from either a reward browser or the upgrade screen, through one
 * scene-wide instance. An AnimateCard overload releases any card still held, reparents the new one
 * under the card parent, fires the animator's ToDeck trigger and attaches the trail. Update then
 * eases the card to the parent's origin and, for reward cards, eases the animator center toward
 * the matching item display. Animation events end the sequence through the two AnimCallback
 * methods, which release the card.
 */
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Items;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.VFX;

public class ItemAcquisitionController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the static AnimateCard overloads reach the controller only through this field.
    /// </summary>
    public static ItemAcquisitionController Instance;

    [SerializeField] private GameObject animatorCenterParent;

    [SerializeField] private GameObject cardParent;

    /// <summary>
    /// At most one of this and cardFromUpgradeScreen is non-null, since both AnimateCard overloads
    /// clear both before assigning one.
    /// </summary>
    private CardInRewardBrowser card;

    private CardInBrowser cardFromUpgradeScreen;

    [SerializeField] private Animator animator;

    private bool isPositioningPack;

    [SerializeField] private VisualEffect trailEffect;

    [SerializeField] private GameObject cardPickVFX_Prefab;

    /// <summary>
    /// Per-axis SmoothDamp velocities, read and written by ref each frame; AnimateCard zeroes them
    /// so a new card starts from rest instead of inheriting the last card's motion.
    /// </summary>
    private float cardYVelocity;

    private float cardXVelocity;

    private float cardZVelocity;

    private float animatorXVelocity;

    private float animatorZVelocity;

    private float animatorYVelocity;

    private Transform animatorCenterTarget;

    [SerializeField] private Vector3 animatorCenterOffsetVector;

    private void Awake()
    {
        ItemAcquisitionController.Instance = this;
        ItemAcquisitionController.Instance.trailEffect.enabled = false;
    }

    private void Update()
    {
        if (this.card == null && this.cardFromUpgradeScreen == null )
        {
            return;
        }
        if (this.card != null)
        {
            // Looked up every frame, so the center follows the item display even if it appears
            // after the animation starts; if no display exists for the key, the previous target is
            // kept.
            ItemKey itemKey = (this.card.originalSigil as ItemSigilDefintion).itemkey;
            ItemDisplay itemDisplay = ItemZoneDisplay.Instance.itemDisplayFromKey(itemKey);
            if (itemDisplay != null)
            {
                ItemAcquisitionController.Instance.animatorCenterTarget = itemDisplay.itemAcquisitionCenterOffset;
            }
        }
        if (ItemAcquisitionController.Instance.animatorCenterTarget != null)
        {
            // Each axis uses a 0.5 second smooth time, so the center reaches a target several
            // units away in roughly half a second, slowing as it arrives.
            float centerX = Mathf.SmoothDamp(this.animatorCenterParent.transform.position.x, this.animatorCenterTarget.position.x, ref this.animatorXVelocity, 0.5f);
            float centerY = Mathf.SmoothDamp(this.animatorCenterParent.transform.position.y, this.animatorCenterTarget.position.y, ref this.animatorYVelocity, 0.5f);
            float centerZ = Mathf.SmoothDamp(this.animatorCenterParent.transform.position.z, this.animatorCenterTarget.position.z, ref this.animatorZVelocity, 0.5f);
            this.animatorCenterParent.transform.position = new Vector3(centerX, centerY, centerZ);
        }

        GameObject cardGO = null;
        if(this.card != null)
        {
            cardGO = this.card.gameObject;
        }
        else if (this.cardFromUpgradeScreen != null)
        {
            cardGO = this.cardFromUpgradeScreen.gameObject;
        }
        if (cardGO != null)
        {
            // Easing to local zero lands the card on the card parent's origin, because AnimateCard
            // reparented it while keeping its world position; the smooth time here is 1 second.
            float cardX = Mathf.SmoothDamp(cardGO.transform.localPosition.x, 0f, ref this.cardXVelocity, 1f);
            float cardY = Mathf.SmoothDamp(cardGO.transform.localPosition.y, 0f, ref this.cardYVelocity, 1f);
            float cardZ = Mathf.SmoothDamp(cardGO.transform.localPosition.z, 0f, ref this.cardZVelocity, 1f);
            cardGO.transform.localPosition = new Vector3(cardX, cardY, cardZ);
        }
    }

    /// <summary>
    /// Upgrade-screen variant: snaps the center parent back to its local origin and nulls the
    /// center target, so only the card moves.
    /// </summary>
    public static void AnimateCard(CardInBrowser card)
    {
        ItemAcquisitionController.Instance.CleanAllCards();
        ItemAcquisitionController.Instance.animatorCenterParent.transform.localPosition = new Vector3(0, 0, 0);

        ItemAcquisitionController.Instance.cardFromUpgradeScreen = card;
        ItemAcquisitionController.Instance.animatorCenterTarget = null;
        // worldPositionStays true keeps the card where it was on screen, so the local offset that
        // Update eases to zero is the distance still to travel.
        card.transform.SetParent(ItemAcquisitionController.Instance.cardParent.transform, true);

        ItemAcquisitionController.Instance.animator.SetTrigger("ToDeck");
        ItemAcquisitionController.Instance.isPositioningPack = true;
        ItemAcquisitionController.Instance.cardXVelocity = 0f;
        ItemAcquisitionController.Instance.cardYVelocity = 0f;
        ItemAcquisitionController.Instance.cardZVelocity = 0f;
        ItemAcquisitionController.Instance.animatorXVelocity = 0f;
        ItemAcquisitionController.Instance.animatorYVelocity = 0f;
        ItemAcquisitionController.Instance.animatorZVelocity = 0f;
        if (ItemAcquisitionController.Instance.trailEffect != null)
        {
            ItemAcquisitionController.Instance.trailEffect.enabled = true;
            // Parented without keeping world position and zeroed locally so the trail sits at the
            // card's center; Reinit then restarts it.
            ItemAcquisitionController.Instance.trailEffect.transform.SetParent(card.transform, false);
            ItemAcquisitionController.Instance.trailEffect.transform.localPosition = new Vector3(0, 0, 0);
            ItemAcquisitionController.Instance.trailEffect.Reinit();
        }
        AudioManager.Trigger(AudioTrigger.TriggerType.Special_Get_Card, true);
        GameObject.Instantiate(ItemAcquisitionController.Instance.cardPickVFX_Prefab, card.transform);
    }

    /// <summary>
    /// Reward variant: same sequence, but it also blocks interaction, tooltips and attribute
    /// expansion and sets the card's own Acquired animator flag; the center target is left for
    /// Update to resolve from the card's item key.
    /// </summary>
    public static void AnimateCard(CardInRewardBrowser cardInRewardBrower)
    {
        ItemAcquisitionController.Instance.CleanAllCards();
        ItemAcquisitionController.Instance.animatorCenterParent.transform.localPosition = new Vector3(0, 0, 0);

        ItemAcquisitionController.Instance.card = cardInRewardBrower;
        cardInRewardBrower.transform.SetParent(ItemAcquisitionController.Instance.cardParent.transform, true);

        cardInRewardBrower.SetAllowInteract(false);
        cardInRewardBrower.GetCard().allowTooltips = false;
        cardInRewardBrower.GetCard().SetAttributeExpansion(false);

        ItemAcquisitionController.Instance.animator.SetTrigger("ToDeck");
        ItemAcquisitionController.Instance.isPositioningPack = true;

        cardInRewardBrower.animator?.SetBool("Acquired", true);
        ItemAcquisitionController.Instance.cardXVelocity = 0f;
        ItemAcquisitionController.Instance.cardYVelocity = 0f;
        ItemAcquisitionController.Instance.cardZVelocity = 0f;
        ItemAcquisitionController.Instance.animatorXVelocity = 0f;
        ItemAcquisitionController.Instance.animatorYVelocity = 0f;
        ItemAcquisitionController.Instance.animatorZVelocity = 0f;
        if (ItemAcquisitionController.Instance.trailEffect != null)
        {
            ItemAcquisitionController.Instance.trailEffect.enabled = true;
            ItemAcquisitionController.Instance.trailEffect.transform.SetParent(cardInRewardBrower.transform, false);
            ItemAcquisitionController.Instance.trailEffect.transform.localPosition = new Vector3(0, 0, 0);
            ItemAcquisitionController.Instance.trailEffect.Reinit();
        }
        AudioManager.Trigger(AudioTrigger.TriggerType.Special_Get_Card, true);
        GameObject.Instantiate(ItemAcquisitionController.Instance.cardPickVFX_Prefab, cardInRewardBrower.transform);
    }

    /// <summary>
    /// Moves the trail back under the card parent before the card is released, so it is not
    /// destroyed along with an upgrade-screen card, then plays the item display's arrival effect
    /// for reward cards, shakes the screen and releases the card.
    /// </summary>
    public void AnimCallback_CleanUpCard()
    {
        if (ItemAcquisitionController.Instance.trailEffect != null)
        {
            ItemAcquisitionController.Instance.trailEffect.transform.SetParent(this.cardParent.transform, false);
            ItemAcquisitionController.Instance.trailEffect.transform.localPosition = new Vector3(0, 0, 0);
        }
        
        if (card != null)
        {
            ItemKey itemKey = (this.card.originalSigil as ItemSigilDefintion).itemkey;
            ItemDisplay itemDisplay = ItemZoneDisplay.Instance.itemDisplayFromKey(itemKey);
            if (itemDisplay != null)
            {
                itemDisplay.PlayAcquisitionVFX();
            }
        }
        
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Small);
        ItemAcquisitionController.Instance.CleanAllCards();
    }

    /// <summary>
    /// Stops the trail on its animation event; the next AnimateCard enables and reinitializes it
    /// again.
    /// </summary>
    public void AnimCallback_CleanUpTrail()
    {
        if (this.trailEffect != null)
        {
            this.trailEffect.Stop();
        }
    }

    /// <summary>
    /// Reward cards go back to their pool, while upgrade-screen cards are destroyed; both
    /// references are nulled so Update goes idle.
    /// </summary>
    public void CleanAllCards()
    {
        //destroy all cards
        if (ItemAcquisitionController.Instance.card != null)
        {
            ItemAcquisitionController.Instance.card.CleanupForPool();
            ItemAcquisitionController.Instance.card.Despawn();
            ItemAcquisitionController.Instance.card = null;
        }
        if(ItemAcquisitionController.Instance.cardFromUpgradeScreen != null)
        {
            ItemAcquisitionController.Instance.cardFromUpgradeScreen.CleanupForPool();
            GameObject.Destroy(ItemAcquisitionController.Instance.cardFromUpgradeScreen.gameObject);
            ItemAcquisitionController.Instance.cardFromUpgradeScreen = null;
        }
    }
}
