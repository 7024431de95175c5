/*
 * Runs full-screen transitions using a canvas image and an animator, reached through a static
 * Instance that each Awake overwrites. StartFade covers the screen, waits until SceneLoader
 * reports no scene loading plus one more frame, then triggers the fade out. FadeIn clears the
 * image colour, triggers the fade in and waits about a third of a second.
 */
using System;

using Cysharp.Threading.Tasks;

using RenreDor.SceneManagement;

using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

using Sirenix.Serialization;
using Sirenix.Utilities;

public class BasicTransitionManager : MonoBehaviour
{
    public static BasicTransitionManager Instance;

    [SerializeField] private Canvas canvas;
    [SerializeField] private Animator primaryAnimator;

    [SerializeField] private bool fadeOut;
    public Image mainImage;

    private void Awake()
    {
        BasicTransitionManager.Instance = this;
    }

    public void Start()
    {
        if (!SceneLoader.bootstrappingComplete)
            return;

        if (fadeOut)
            StartFade(false).Forget();
    }

    // False flag since text box sits above default layer
    public async UniTask StartFade(bool withinCombatScene)
    {
        // Combat transitions use a white image at sort order 698, and all others use black at
        // 8000, which draws above it.
        if (withinCombatScene)
        {
            mainImage.color = Color.white;
            this.canvas.sortingOrder = 698;
        }
        else
        {
            mainImage.color = Color.black;
            this.canvas.sortingOrder = 8000;
        }

        Debug.Log("Transition Manager Fade In");
        this.primaryAnimator.SetTrigger("FullyCovered");
        await UniTask.WaitUntil(() => !SceneLoader.Instance.sceneIsLoading);
        await UniTask.NextFrame();

        // The animator may be destroyed during the awaits above, so it is checked before the
        // fade-out trigger.
        if (!this.primaryAnimator.SafeIsUnityNull())
        {
            Debug.Log("Transition Manager Fade Out");
            this.primaryAnimator.SetTrigger("FadeOut");
        }
        else
        {
            Debug.LogWarning("Transition Manager Null Primary Animator");
        }
    }

    public void StartFadeIn()
    {
        mainImage.color = Color.clear;

        this.canvas.sortingOrder = 8000;
        this.primaryAnimator.SetTrigger("FadeIn");
    }

    public async UniTask FadeIn()
    {
        StartFadeIn();
        // The true argument makes the wait ignore time scale, so it still ends while time is
        // scaled to zero.
        await UniTask.WaitForSeconds(0.3333f, true);
    }
}
