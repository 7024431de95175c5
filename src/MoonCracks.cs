/*
 * Runs the moon's destroy animation and lets other code wait for it to finish.
 * StartMoonDestroyAnimation marks the player as defeated, fires the animator trigger and starts a
 * tracker. The tracker completes a completion source once the Activate state has played through.
 * WaitForDestroyAnimationAsync awaits that source, or returns at once if no animation has been
 * started. The static Instance is whichever object ran Awake most recently.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class MoonCracks : MonoBehaviour
{
    private const string ActivateStateName = "ANM_MoonCracks_Activate";

    public static MoonCracks Instance { get; private set; }

    [SerializeField]
    private Animator animator;

    private UniTaskCompletionSource destroyAnimationCompletionSource;

    private void Awake()
    {
        Instance = this;
    }

    public void StartMoonDestroyAnimation()
    {
        PlayerCharacterVisuals.SetDefeat();
        // Each call creates a new source, so callers that wait after this point await the newest
        // run. Each tracker completes the source it was given.
        destroyAnimationCompletionSource = new UniTaskCompletionSource();
        animator.SetTrigger("Activate");
        TrackDestroyAnimationAsync(destroyAnimationCompletionSource).Forget();
    }

    public static async UniTask WaitForDestroyAnimationAsync()
    {
        // With no instance, or with no animation started, waiting returns immediately instead of
        // blocking.
        if (Instance == null || Instance.destroyAnimationCompletionSource == null)
        {
            return;
        }

        await Instance.destroyAnimationCompletionSource.Task;
    }

    private async UniTaskVoid TrackDestroyAnimationAsync(UniTaskCompletionSource completionSource)
    {
        // The state checks begin a frame later, which gives the Animator an update in which to act
        // on the trigger.
        await UniTask.NextFrame();
        // Waits until the Activate state is actually entered, so the end check below cannot match
        // a state from before.
        await UniTask.WaitUntil(() => animator != null && animator.GetCurrentAnimatorStateInfo(0).IsName(ActivateStateName));
        await UniTask.WaitUntil(() =>
        {
            if (animator == null)
            {
                // If the animator is destroyed, the wait ends so that awaiting callers are
                // released.
                return true;
            }

            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            // normalizedTime reaches 1 at the end of the first play-through. The transition check
            // keeps completion from happening while the animator is still blending.
            return stateInfo.IsName(ActivateStateName) && stateInfo.normalizedTime >= 1f && !animator.IsInTransition(0);
        });
        completionSource.TrySetResult();
    }

    public void AnimEvent_OnSmallImpact()
    {
        // Does nothing when there is no ScreenShakeManager instance.
        ScreenShakeManager.Instance?.Shake(ScreenShakeManager.ShakePresetType.Medium);
    }

    public void AnimEvent_OnLargeImpact()
    {
        ScreenShakeManager.Instance?.Shake(ScreenShakeManager.ShakePresetType.Massive);
    }
}
