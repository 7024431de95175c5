/*
 * Plays a reward card's entrance animation. Initialize stores the card's slot index and starts a
 * coroutine. The coroutine rewinds the animator, hides the container for one frame, and places
 * this transform so it cancels the offset transform's rotation and vertical position. In bounce
 * mode it then waits a delay staggered by the index and sets "Appear"; otherwise it sets "Static".
 * Once the animation event AnimCallback_StartCorrectingPosition fires, Update eases rotation and
 * position back to zero using unscaled time, so the motion also runs when the time scale is zero.
 */
using System.Collections;
using UnityEngine;

public class CardPositionAdjuster : MonoBehaviour
{
    [SerializeField] private RectTransform transformToOffset;
    [SerializeField] private GameObject containerToDisable;
    [SerializeField] private Animator appearAnimator;

    private Vector3 currentVelocity = Vector3.zero;
    private bool initialized = false;
    private bool startCorrectingPosition = false;

    private float horizontalLerpSpeed = 1f / 4f;
    private float rotationLerpSpeed = 3f;

    private int index;

    void Start()
    {
    }

    IEnumerator OnStart_Coroutine(bool bounceAnimation = true)
    {
        // Bounce mode uses the larger smooth time and a lower rotation rate, so it settles more
        // slowly than the static mode (0.22 s against 0.12 s).
        this.horizontalLerpSpeed = bounceAnimation ? 0.22f : 0.12f;
        this.rotationLerpSpeed = bounceAnimation ? 3.5f : 8f;

        // The flags are cleared first so Update stops correcting until this new run reaches its
        // end.
        this.initialized = false;
        this.startCorrectingPosition = false;
        this.currentVelocity = Vector3.zero;
        appearAnimator.Rebind();
        appearAnimator.Update(0f);
        containerToDisable.SetActive(false);

        yield return null;
        containerToDisable.SetActive(true);

        transform.localRotation = Quaternion.Inverse(transformToOffset.localRotation);
        // The parent offset is divided by its x scale to get a local counter-offset: localPosition
        // (50, 20) at scale 2 gives (-25, -10).
        transform.localPosition = -transformToOffset.localPosition / transformToOffset.localScale.x;
        // Only the vertical part is kept, with x and z set to 0, so (-25, -10) becomes (0, -10).
        transform.localPosition = new Vector3(0, transform.localPosition.y);

        if (bounceAnimation)
            yield return new WaitForSecondsRealtime(index * RenreDor.Cards.CardInRewardBrowser.TIME_BETWEEN_CARD_SPAWNS);

        appearAnimator.SetBool("Appear", bounceAnimation);
        appearAnimator.SetBool("Static", !bounceAnimation);
        this.initialized = true;
    }

    void Update()
    {
        if (!initialized)
            return;

        if (startCorrectingPosition)
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.identity,
                Time.unscaledDeltaTime * rotationLerpSpeed);
            // The max speed of 100000 leaves SmoothDamp effectively uncapped, so smooth time alone
            // sets the pace.
            transform.localPosition = Vector3.SmoothDamp(transform.localPosition, Vector3.zero, ref currentVelocity,
                horizontalLerpSpeed, 100000f, Time.unscaledDeltaTime);
        }
    }

    public void AnimCallback_StartCorrectingPosition()
    {
        // Unity's overloaded equality makes this true after the component is destroyed, so a late
        // animation event does nothing.
        if (this == null)
            return;

        startCorrectingPosition = true;
    }

    public void AnimCallback_OnSpawnFromCardPack()
    {
        CardPackOpeningController.OnSpawnFromCardPack();
    }

    public void Initialize(int index)
    {
        this.index = index;
        // Bounce mode is used only while a card pack is being shown.
        StartCoroutine(OnStart_Coroutine(CardPackOpeningController.IsShowingPack()));
    }
}
