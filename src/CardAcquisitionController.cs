/*
 * Plays the animation that sends an acquired card to the deck button. Each static AnimateCard
 * overload takes either a reward card or an upgrade-screen card, reparents it under cardParent,
 * fires the animator's ToDeck trigger, and starts a trail and a pick effect. While a card is held,
 * Update eases the animator's center toward the deck animation center and eases the card toward
 * its parent's origin. Animation events call AnimCallback_CleanUpCard and
 * AnimCallback_CleanUpTrail to dispose of the card and stop the trail. The static Instance set in
 * Awake must exist before AnimateCard is called.
 */
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.VFX;

public class CardAcquisitionController : MonoBehaviour
{
  [SerializeField]
  private GameObject animatorCenterParent;
  [SerializeField]
  private GameObject cardParent;
  /// <summary>
  /// Singleton set in Awake; every static entry point goes through it.
  /// </summary>
  public static CardAcquisitionController Instance;
  /// <summary>
  /// At most one of these two fields is set at a time, because each AnimateCard calls CleanAllCards
  /// first.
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
  /// SmoothDamp velocity state, reset to zero at the start of each animation so no motion carries
  /// over from the previous card.
  /// </summary>
  private float cardYVelocity;
  private float cardXVelocity;
  private float cardZVelocity;
  private float animatorXVelocity;
  private float animatorZVelocity;
  private float animatorYVelocity;

  private void Awake()
  {
    CardAcquisitionController.Instance = this;
    CardAcquisitionController.Instance.trailEffect.enabled = false;
  }

  private void Update()
  {
    // There is nothing to move when no card is held, and returning here also skips the deck-center
    // lookup.
    if (this.card == null && this.cardFromUpgradeScreen == null)
      return;
    Transform animationCenter = ViewDeckButtonVFX.Instance.GetAnimationCenter();
    // Eases the animator's center in world space toward the deck animation center with a 0.5
    // second smooth time; each axis keeps its own velocity field.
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
    // The card eases toward local zero under cardParent with a slower 1 second smooth time, so it
    // settles onto the moving center.
    float cardX = Mathf.SmoothDamp(gameObject.transform.localPosition.x, 0.0f, ref this.cardXVelocity, 1f);
    float cardY = Mathf.SmoothDamp(gameObject.transform.localPosition.y, 0.0f, ref this.cardYVelocity, 1f);
    float cardZ = Mathf.SmoothDamp(gameObject.transform.localPosition.z, 0.0f, ref this.cardZVelocity, 1f);
    gameObject.transform.localPosition = new Vector3(cardX, cardY, cardZ);
  }

  public static void AnimateCard(CardInBrowser card)
  {
    // Disposes of any card still in flight before taking this one.
    CardAcquisitionController.Instance.CleanAllCards();
    CardAcquisitionController.Instance.animatorCenterParent.transform.localPosition = Vector3.zero;
    CardAcquisitionController.Instance.cardFromUpgradeScreen = card;
    card.card.PreventTooltips();
    // Keeps the world position, so the card starts where it was and Update pulls its local offset
    // to zero.
    card.transform.SetParent(CardAcquisitionController.Instance.cardParent.transform, true);
    CardAcquisitionController.Instance.animator.SetTrigger("ToDeck");
    CardAcquisitionController.Instance.isPositioningPack = true;
    CardAcquisitionController.Instance.cardXVelocity = 0.0f;
    CardAcquisitionController.Instance.cardYVelocity = 0.0f;
    CardAcquisitionController.Instance.cardZVelocity = 0.0f;
    CardAcquisitionController.Instance.animatorXVelocity = 0.0f;
    CardAcquisitionController.Instance.animatorYVelocity = 0.0f;
    CardAcquisitionController.Instance.animatorZVelocity = 0.0f;
    if (CardAcquisitionController.Instance.trailEffect != null)
    {
      CardAcquisitionController.Instance.trailEffect.enabled = true;
      // The trail becomes a child at the card's origin so it follows the card; Reinit restarts it.
      CardAcquisitionController.Instance.trailEffect.transform.SetParent(card.transform, false);
      CardAcquisitionController.Instance.trailEffect.transform.localPosition = Vector3.zero;
      CardAcquisitionController.Instance.trailEffect.Reinit();
    }
    AudioManager.Trigger(AudioTrigger.TriggerType.Special_Get_Card, true);
    Object.Instantiate<GameObject>(CardAcquisitionController.Instance.cardPickVFX_Prefab, card.transform);
  }

  public static void AnimateCard(CardInRewardBrowser cardInRewardBrower)
  {
    CardAcquisitionController.Instance.CleanAllCards();
    CardAcquisitionController.Instance.animatorCenterParent.transform.localPosition = Vector3.zero;
    CardAcquisitionController.Instance.card = cardInRewardBrower;
    cardInRewardBrower.transform.SetParent(CardAcquisitionController.Instance.cardParent.transform, true);
    cardInRewardBrower.SetAllowInteract(false);
    cardInRewardBrower.GetCard().allowTooltips = false;
    cardInRewardBrower.GetCard().PreventTooltips();
    cardInRewardBrower.GetCard().SetAttributeExpansion(false);
    CardAcquisitionController.Instance.animator.SetTrigger("ToDeck");
    CardAcquisitionController.Instance.isPositioningPack = true;
    CardAcquisitionController.Instance.cardXVelocity = 0.0f;
    CardAcquisitionController.Instance.cardYVelocity = 0.0f;
    CardAcquisitionController.Instance.cardZVelocity = 0.0f;
    CardAcquisitionController.Instance.animatorXVelocity = 0.0f;
    CardAcquisitionController.Instance.animatorYVelocity = 0.0f;
    CardAcquisitionController.Instance.animatorZVelocity = 0.0f;
    if (CardAcquisitionController.Instance.trailEffect != null)
    {
      CardAcquisitionController.Instance.trailEffect.enabled = true;
      CardAcquisitionController.Instance.trailEffect.transform.SetParent(cardInRewardBrower.transform, false);
      CardAcquisitionController.Instance.trailEffect.transform.localPosition = Vector3.zero;
      CardAcquisitionController.Instance.trailEffect.Reinit();
    }
    AudioManager.Trigger(AudioTrigger.TriggerType.Special_Get_Card, true);
    Object.Instantiate<GameObject>(CardAcquisitionController.Instance.cardPickVFX_Prefab, cardInRewardBrower.transform);
  }

  /// <summary>
  /// Called from an animation event. The trail moves back under cardParent first, so it is no
  /// longer a child of the card being cleaned up.
  /// </summary>
  public void AnimCallback_CleanUpCard()
  {
    if (CardAcquisitionController.Instance.trailEffect != null)
    {
      CardAcquisitionController.Instance.trailEffect.transform.SetParent(this.cardParent.transform, false);
      CardAcquisitionController.Instance.trailEffect.transform.localPosition = Vector3.zero;
    }
    CardAcquisitionController.Instance.CleanAllCards();
    if (ViewDeckButtonVFX.Instance != null)
      ViewDeckButtonVFX.Instance.Play();
    ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Small);
  }

  /// <summary>
  /// Stops the trail emitting without moving or disabling it.
  /// </summary>
  public void AnimCallback_CleanUpTrail()
  {
    if (this.trailEffect != null)
      this.trailEffect.Stop();
  }

  /// <summary>
  /// The reward card is cleaned for its pool and despawned; the upgrade-screen card is cleaned and
  /// passed to Object.Destroy. Both fields end null, which makes Update idle.
  /// </summary>
  public void CleanAllCards()
  {
    if (CardAcquisitionController.Instance.card != null)
    {
      CardAcquisitionController.Instance.card.CleanupForPool();
      CardAcquisitionController.Instance.card.Despawn();
      CardAcquisitionController.Instance.card = null;
    }
    if (!(CardAcquisitionController.Instance.cardFromUpgradeScreen != null))
      return;
    CardAcquisitionController.Instance.cardFromUpgradeScreen.CleanupForPool();
    Object.Destroy(CardAcquisitionController.Instance.cardFromUpgradeScreen);
    CardAcquisitionController.Instance.cardFromUpgradeScreen = null;
  }
}
