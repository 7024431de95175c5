/*
 * Spawns the model for the current run's player class and drives its animator and glow. Awake
 * turns the serialized class-to-prefab list into a dictionary, instantiates the matching prefab or
 * the default, and caches its animator, glow materials and glow multiplier. The static SetCharge,
 * SetCast, SetDefeat and SetIdle move the animator through triggers, and each is guarded by
 * IsUnsafe, which blocks changes while dead, mid-cast or inactive. A cast sets isPlacing, which
 * only TrySetIdlePostCast clears before returning to idle. PulseGlow animates the _Glow value with
 * a curve, and starting a new pulse cancels older ones.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class PlayerCharacterVisuals : MonoBehaviour
{
    public static PlayerCharacterVisuals Instance;

    /// <summary>
    /// Rebuilt in Awake from the serialized list, since Unity does not serialize dictionaries; a
    /// duplicate class type makes Add throw.
    /// </summary>
    private Dictionary<RenreDor.Shared.PlayerClass.PlayerClassType, CharacterAnimator> playerVisualObjects =
        new Dictionary<RenreDor.Shared.PlayerClass.PlayerClassType, CharacterAnimator>();

    public List<ClassWithAnimator> playerVisualObjects_Serialization = new List<ClassWithAnimator>();

    public CharacterAnimator defaultVisualObject;

    private Animator targetAnimator;
    private bool isDead = false;

    /// <summary>
    /// Taken from the spawned prefab's glowAmount; it scales every pulse amplitude.
    /// </summary>
    private float glowMultiplier = 1f;
    public float castDelay = 0.3f;

    private bool inIdle = true;
    private bool isPlacing = false;

    /// <summary>
    /// Incremented for each new pulse; a running pulse stops when it sees a larger value.
    /// </summary>
    private uint mostRecentPulseID = 0;
    public float pulseDuration = 1f;
    public AnimationCurve glowPulse;
    private List<Material> glowPulseables;

    [SerializeField] private Transform containerTransform;
    [SerializeField] private Animator animator;

    private void Awake()
    {
        Instance = this;

        playerVisualObjects = new Dictionary<RenreDor.Shared.PlayerClass.PlayerClassType, CharacterAnimator>();
        foreach (var cacheEntry in playerVisualObjects_Serialization)
        {
            playerVisualObjects.Add(cacheEntry.playerClassType, cacheEntry.characterAnimator);
        }

        // The default model is used when the run's class has no entry in the list.
        var prefab = defaultVisualObject;
        if (playerVisualObjects.TryGetValue(SaveUtility.unsafe_cachedRunData.playerClass.playerType, out var obj))
            prefab = obj;

        var instance = Instantiate(prefab, containerTransform);
        targetAnimator = instance.anim;

        glowPulseables = instance.glowPulseables;
        glowMultiplier = instance.glowAmount;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    [System.Serializable]
    public class ClassWithAnimator
    {
        public RenreDor.Shared.PlayerClass.PlayerClassType playerClassType;
        public CharacterAnimator characterAnimator;
    }

    public void Bounce()
    {
        animator.SetTrigger("Bounce");
    }

    public async UniTask PulseGlow(float duration, float amplitude)
    {
        amplitude *= glowMultiplier;

        // Example: duration 1, amplitude 1.5 and multiplier 2 give an amplitude of 3.
        // remainingTime falls from 1 toward 0, so the curve is read from its end back to its
        // start, using unscaled time.
        var myPulseID = ++mostRecentPulseID;
        for (float remainingTime = duration; remainingTime > 0; remainingTime -= Time.unscaledDeltaTime)
        {
            // Cancel this async task if a new pulse has started running
            if (myPulseID < mostRecentPulseID)
                return;

            EvaulatePulse(Mathf.InverseLerp(0, duration, remainingTime), amplitude);

            await UniTask.NextFrame();
        }

        // A pulse that ran to completion sets the curve's value at 0; a cancelled one returns
        // early and leaves the glow to the newer pulse.
        EvaulatePulse(0, amplitude);
    }

    public void EvaulatePulse(float lerpedValue, float amplitude)
    {
        // Writes the same _Glow value to each material cached from the spawned model.
        foreach (var glowPulseable in glowPulseables)
        {
            glowPulseable.SetFloat("_Glow", glowPulse.Evaluate(lerpedValue) * amplitude);
        }
    }

    /// <summary>
    /// Skipped when already idle, so Bounce is not triggered again. Because IsUnsafe also blocks
    /// while isPlacing, TrySetIdlePostCast clears that flag before calling here.
    /// </summary>
    public static void SetIdle()
    {
        if (IsUnsafe())
            return;

        if (Instance.inIdle)
            return;
        Instance.inIdle = true;

        Instance.Bounce();
        Instance.targetAnimator.ResetTrigger("Charge");
        Instance.targetAnimator.SetTrigger("Idle");
    }

    /// <summary>
    /// Waits 0.3 s of real time, then ends the cast only if one is still pending. If it is called
    /// twice after one cast, the second call finds isPlacing false and does nothing.
    /// </summary>
    public static void TrySetIdlePostCast()
    {
        UniTask.Create(async () =>
        {
            await UniTask.WaitForSeconds(0.3f, ignoreTimeScale: true);
            if (Instance == null || Instance.targetAnimator == null)
                return;

            if (!Instance.isPlacing)
                return;

            Instance.isPlacing = false;
            Instance.targetAnimator.ResetTrigger("Cast");
            Instance.PulseGlow(Instance.pulseDuration, amplitude: 1.5f).Forget();
            SetIdle();
        }).Forget();
    }

    /// <summary>
    /// True when there is no instance or animator, the model is inactive in the hierarchy, the
    /// character is dead, or a cast is pending.
    /// </summary>
    static bool IsUnsafe(bool castCheck = true)
    {
        return Instance == null ||
               Instance.targetAnimator == null ||
               !Instance.targetAnimator.gameObject.activeInHierarchy ||
               Instance.isDead ||
               Instance.isPlacing;
    }

    public static void SetCharge()
    {
        if (IsUnsafe())
            return;

        // Clearing inIdle lets the next SetIdle run.
        Instance.inIdle = false;

        Instance.Bounce();
        Instance.targetAnimator.ResetTrigger("Idle");
        Instance.targetAnimator.SetTrigger("Charge");
        Instance.PulseGlow(Instance.pulseDuration, amplitude: 1f).Forget();
    }

    public static void SetCast()
    {
        if (IsUnsafe())
            return;

        Instance.inIdle = false;

        Instance.Bounce();
        Instance.targetAnimator.ResetTrigger("Idle");
        Instance.targetAnimator.ResetTrigger("Charge");
        Instance.targetAnimator.SetTrigger("Cast");
        // From here every state call is blocked until TrySetIdlePostCast clears the flag; the glow
        // for a cast lasts 1.3 times longer.
        Instance.isPlacing = true;
        Instance.PulseGlow(Instance.pulseDuration * 1.3f, amplitude: 1.5f).Forget();
    }

    public static void SetDefeat()
    {
        if (IsUnsafe())
            return;

        Instance.inIdle = false;

        Instance.Bounce();
        // isDead is never cleared here, so every later state call returns early for this instance.
        Instance.isDead = true;
        Instance.targetAnimator.ResetTrigger("Idle");
        Instance.targetAnimator.ResetTrigger("Charge");
        Instance.targetAnimator.ResetTrigger("Cast");
        Instance.targetAnimator.SetTrigger("Defeat");
        Instance.PulseGlow(Instance.pulseDuration, amplitude: 1f).Forget();
    }
}
