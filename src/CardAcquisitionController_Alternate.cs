/*
 * Animates a newly acquired card flying to the deck button. Either static AnimateCard overload
 * clears any previous card, parents the new one under cardParent without moving it, triggers
 * ToDeck, resets the motion state, and attaches the trail and pick effects. On each frame that a
 * card is held, Update damps the animator center toward the deck button's animation center and the
 * card toward its local origin. Animator events reach AnimCallback_CleanUpCard and
 * AnimCallback_CleanUpTrail. These release the card, play the deck button effect, shake the screen
 * and stop the trail. Awake must have set the static Instance first.
 */
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.VFX;

public class CardAcquisitionController_Alternate : MonoBehaviour
{
  [SerializeField]
  private GameObject animatorCenterParent;
  [SerializeField]
  private GameObject cardParent;
  /// <summary>
  /// Static handle assigned in Awake, used by both AnimateCard overloads and by the cleanup
  /// methods.
  /// </summary>
  public static CardAcquisitionController_Alternate Instance;
  /// <summary>
  /// Card currently being animated, from the reward browser or the upgrade screen; Update prefers
  /// card when both are set.
  /// </summary>
  private CardInRewardBrowser card;
  private CardInBrowser cardFromUpgradeScreen;
  [SerializeField]
  private Animator animator;
  private bool isPositioningPack;
  [SerializeField]
  private VisualEffect trailEffect;
  [SerializeField]
  private GameObject cardPickVFX_Prefab;
  /// <summary>
  /// Velocity state carried between frames by SmoothDamp; zeroed whenever a new card starts.
  /// </summary>
  private float cardYVelocity;
  private float cardXVelocity;
  private float cardZVelocity;
  private float animatorXVelocity;
  private float animatorZVelocity;
  private float animatorYVelocity;

  private void Awake()
  {
    CardAcquisitionController_Alternate.Instance = this;
    CardAcquisitionController_Alternate.Instance.trailEffect.enabled = false;
  }

  private void Update()
  {
    // Idle frames do no work while no card is in flight.
    if (this.card == null && this.cardFromUpgradeScreen == null)
      return;
    Transform animationCenter = ViewDeckButtonVFX.Instance.GetAnimationCenter();
    // The animator center uses world position and a 0.5 second smooth time, following the deck
    // button even if it moves.
    float x = Mathf.SmoothDamp(this.animatorCenterParent.transform.position.x, animationCenter.position.x, ref this.animatorXVelocity, 0.5f);
    float y = Mathf.SmoothDamp(this.animatorCenterParent.transform.position.y, animationCenter.position.y, ref this.animatorYVelocity, 0.5f);
    float z = Mathf.SmoothDamp(this.animatorCenterParent.transform.position.z, animationCenter.position.z, ref this.animatorZVelocity, 0.5f);
    this.animatorCenterParent.transform.position = new Vector3(x, y, z);
    GameObject gameObject = null;
    if (this.card != null)
      gameObject = this.card.gameObject;
    else if (this.cardFromUpgradeScreen != null)
      gameObject = this.cardFromUpgradeScreen.gameObject;
    if (!(gameObject != null))
      return;
    // The card uses local position under cardParent with a 1 second smooth time, so it trails
    // behind the center before settling on it.
    float cardX = Mathf.SmoothDamp(gameObject.transform.localPosition.x, 0.0f, ref this.cardXVelocity, 1f);
    float cardY = Mathf.SmoothDamp(gameObject.transform.localPosition.y, 0.0f, ref this.cardYVelocity, 1f);
    float cardZ = Mathf.SmoothDamp(gameObject.transform.localPosition.z, 0.0f, ref this.cardZVelocity, 1f);
    gameObject.transform.localPosition = new Vector3(cardX, cardY, cardZ);
  }

  public static void AnimateCard(CardInBrowser card)
  {
    // Only one card animates at a time; any earlier one is released here.
    CardAcquisitionController_Alternate.Instance.CleanAllCards();
    CardAcquisitionController_Alternate.Instance.animatorCenterParent.transform.localPosition = Vector3.zero;
    CardAcquisitionController_Alternate.Instance.cardFromUpgradeScreen = card;
    card.card.PreventTooltips();
    // worldPositionStays is true, so the card keeps its on-screen spot and its local offset
    // becomes the distance Update removes.
    card.transform.SetParent(CardAcquisitionController_Alternate.Instance.cardParent.transform, true);
    CardAcquisitionController_Alternate.Instance.animator.SetTrigger("ToDeck");
    CardAcquisitionController_Alternate.Instance.isPositioningPack = true;
    CardAcquisitionController_Alternate.Instance.cardXVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.cardYVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.cardZVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.animatorXVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.animatorYVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.animatorZVelocity = 0.0f;
    if (CardAcquisitionController_Alternate.Instance.trailEffect != null)
    {
      CardAcquisitionController_Alternate.Instance.trailEffect.enabled = true;
      // Parented with local zero so the trail sits on the card and moves with it; Reinit restarts
      // the effect for this card.
      CardAcquisitionController_Alternate.Instance.trailEffect.transform.SetParent(card.transform, false);
      CardAcquisitionController_Alternate.Instance.trailEffect.transform.localPosition = Vector3.zero;
      CardAcquisitionController_Alternate.Instance.trailEffect.Reinit();
    }
    AudioManager.Trigger(AudioTrigger.TriggerType.Special_Get_Card, true);
    Object.Instantiate<GameObject>(CardAcquisitionController_Alternate.Instance.cardPickVFX_Prefab, card.transform);
  }

  /// <summary>
  /// Reward cards also lose interaction, tooltips and attribute expansion before the flight begins.
  /// </summary>
  public static void AnimateCard(CardInRewardBrowser cardInRewardBrower)
  {
    CardAcquisitionController_Alternate.Instance.CleanAllCards();
    CardAcquisitionController_Alternate.Instance.animatorCenterParent.transform.localPosition = Vector3.zero;
    CardAcquisitionController_Alternate.Instance.card = cardInRewardBrower;
    cardInRewardBrower.transform.SetParent(CardAcquisitionController_Alternate.Instance.cardParent.transform, true);
    cardInRewardBrower.SetAllowInteract(false);
    cardInRewardBrower.GetCard().allowTooltips = false;
    cardInRewardBrower.GetCard().PreventTooltips();
    cardInRewardBrower.GetCard().SetAttributeExpansion(false);
    CardAcquisitionController_Alternate.Instance.animator.SetTrigger("ToDeck");
    CardAcquisitionController_Alternate.Instance.isPositioningPack = true;
    CardAcquisitionController_Alternate.Instance.cardXVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.cardYVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.cardZVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.animatorXVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.animatorYVelocity = 0.0f;
    CardAcquisitionController_Alternate.Instance.animatorZVelocity = 0.0f;
    if (CardAcquisitionController_Alternate.Instance.trailEffect != null)
    {
      CardAcquisitionController_Alternate.Instance.trailEffect.enabled = true;
      CardAcquisitionController_Alternate.Instance.trailEffect.transform.SetParent(cardInRewardBrower.transform, false);
      CardAcquisitionController_Alternate.Instance.trailEffect.transform.localPosition = Vector3.zero;
      CardAcquisitionController_Alternate.Instance.trailEffect.Reinit();
    }
    AudioManager.Trigger(AudioTrigger.TriggerType.Special_Get_Card, true);
    Object.Instantiate<GameObject>(CardAcquisitionController_Alternate.Instance.cardPickVFX_Prefab, cardInRewardBrower.transform);
  }

  /// <summary>
  /// Triggered by the animator. The trail is reparented to cardParent before the card is released,
  /// so it is not attached to the card during cleanup; the deck button effect plays only if its
  /// instance exists.
  /// </summary>
  public void AnimCallback_CleanUpCard()
  {
    if (CardAcquisitionController_Alternate.Instance.trailEffect != null)
    {
      CardAcquisitionController_Alternate.Instance.trailEffect.transform.SetParent(this.cardParent.transform, false);
      CardAcquisitionController_Alternate.Instance.trailEffect.transform.localPosition = Vector3.zero;
    }
    CardAcquisitionController_Alternate.Instance.CleanAllCards();
    if (ViewDeckButtonVFX.Instance != null)
      ViewDeckButtonVFX.Instance.Play();
    ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Small);
  }

  /// <summary>
  /// Only stops the trail effect; it stays where it is and enabled.
  /// </summary>
  public void AnimCallback_CleanUpTrail()
  {
    if (this.trailEffect != null)
      this.trailEffect.Stop();
  }

  /// <summary>
  /// Both fields end null, which stops Update. Reward cards return through CleanupForPool and
  /// Despawn, while upgrade-screen cards go through CleanupForPool and Object.Destroy.
  /// </summary>
  public void CleanAllCards()
  {
    if (CardAcquisitionController_Alternate.Instance.card != null)
    {
      CardAcquisitionController_Alternate.Instance.card.CleanupForPool();
      CardAcquisitionController_Alternate.Instance.card.Despawn();
      CardAcquisitionController_Alternate.Instance.card = null;
    }
    if (!(CardAcquisitionController_Alternate.Instance.cardFromUpgradeScreen != null))
      return;
    CardAcquisitionController_Alternate.Instance.cardFromUpgradeScreen.CleanupForPool();
    Object.Destroy(CardAcquisitionController_Alternate.Instance.cardFromUpgradeScreen);
    CardAcquisitionController_Alternate.Instance.cardFromUpgradeScreen = null;
  }
}
