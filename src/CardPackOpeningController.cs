/*
 * A singleton that takes a card pack from the reward screen, eases it to the centre of its parent
 * and drives an animator through its open and despawn states. Animation events call back into it
 * to play the opening sound, start the pack's particles, end positioning and remove the pack.
 * Ending positioning schedules the despawn after a delay that grows with the sigil count set by
 * DespawnAfterSigils. While a pack is held, IsShowingPack returns true.
 */
using System.Collections;
using System.Collections.Generic;
using RenreDor.Audio;
using RenreDor.Cards;
using Unity.VisualScripting;
using UnityEngine;

public class CardPackOpeningController : MonoBehaviour
{
    [SerializeField] GameObject cardPackParent;
    [SerializeField] CardInRewardBrowser cardPack;

    [SerializeField] Animator animator;

    public static CardPackOpeningController Instance;

    public bool isPositioningPack = false;

    /// <summary>
    /// Sigil count that sets the despawn delay; it defaults to 1 until DespawnAfterSigils changes
    /// it.
    /// </summary>
    private int upcomingSigilCount = 1;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (cardPack == null) return;

        // Each frame the pack moves part of the way to the local origin and identity rotation,
        // using unscaled time so it still moves when time scale is zero.
        cardPack.transform.localPosition = Vector3.Lerp(cardPack.transform.localPosition, new Vector3(0, 0, 0), Time.unscaledDeltaTime * 7);
        cardPack.transform.localRotation = Quaternion.Lerp(cardPack.transform.localRotation, Quaternion.identity, Time.unscaledDeltaTime * 7);
    }

    public static void AnimatePack(CardInRewardBrowser cardPack)
    {
        // Only one pack is held at a time; any previous pack is cleaned up and despawned before
        // the new one replaces it.
        if (Instance.cardPack != null)
        {
            Instance.cardPack.CleanupForPool();
            Instance.cardPack.Despawn();
        }

        Instance.cardPack = cardPack;

        // Passing true keeps the world position, so Update pulls the pack from where it was toward
        // the centre.
        cardPack.transform.SetParent(Instance.cardPackParent.transform, true);

        cardPack.SetAllowInteract(false);
        Instance.animator.SetTrigger("Open");
        Instance.isPositioningPack = true;

        // Shrinks the pack to two thirds of its current scale.
        cardPack.transform.localScale *= 0.66f;
    }

    public void AnimCallback_PlayInitialPackOpenSound()
    {
        if (Instance.cardPack == null) return;
        AudioManager.Trigger(AudioTrigger.TriggerType.Reward_OpenCardPack);
    }

    public static bool IsPositioningPack()
    {
        if (Instance == null) return false;
        return Instance.isPositioningPack;
    }

    public static bool IsShowingPack()
    {
        if (Instance == null) return false;

        if (Instance.cardPack == null) return false;

        return true;
    }

    public void OnPackPositioned_AnimCallback()
    {
        isPositioningPack = false;
        Instance.StartCoroutine(DespawnCoroutine(upcomingSigilCount));
    }

    public static void OnSpawnFromCardPack()
    {
        if (Instance == null) return;
        if (Instance.cardPack == null) return;

        Instance.cardPack.FlashOpenGlow();
        AudioManager.Trigger(AudioTrigger.TriggerType.Reward_OpenCardPack_CardPopout);
    }

    public void OnStartOpenPackParticle_AnimCallback()
    {
        if (cardPack == null) return;
        cardPack.StartOpenParticle();
        cardPack.StartBackgroundEffects();
    }

    public void DespawnPack()
    {
        Instance.animator.SetTrigger("Despawn");
    }

    public static void DespawnAfterSigils(int count)
    {
        if (Instance == null) return;

        Instance.upcomingSigilCount = count;
    }

    static IEnumerator DespawnCoroutine(int count)
    {
        if (Instance == null || Instance.cardPack == null)
        {
            yield break;
        }

        // Example: 3 sigils wait 3 × 0.3 + 0.5 = 1.4 real seconds.
        yield return new WaitForSecondsRealtime((count * 0.3f) + 0.5f);

        // The controller or the pack may be destroyed during the wait, so both are checked again.
        if (Instance == null || Instance.IsDestroyed())
        {
            yield break;
        }

        if (Instance.cardPack == null || Instance.cardPack.IsDestroyed())
        {
            yield break;
        }

        Instance.DespawnPack();
    }

    public void OnAfterDespawn_AnimCallback()
    {
        if (Instance == null || Instance.cardPack == null)
        {
            return;
        }

        Instance.cardPack.Despawn();
        // Clearing the reference makes IsShowingPack false and stops Update from moving the pack.
        Instance.cardPack = null;
    }
}
