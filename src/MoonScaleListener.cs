/*
 * Moves and rescales a transform to follow a shared moon scale value that arrives through
 * UpdateScale, and turns that following on or off by the current background type. Start records
 * the starting scale and position, either at once or after a delay, then registers with
 * MoonScaleSetter, which calls UpdateScale with its current scale as soon as registration
 * succeeds. OnEnable checks the background and subscribes so the check reruns on every background
 * load; OnDisable removes that subscription. rescalingAllowed is the gate shared between the
 * background check and UpdateScale.
 */
using System.Collections;
using System.Collections.Generic;
using RenreDor.Environments;
using Unity.VisualScripting;
using UnityEngine;
using Random = UnityEngine.Random;

public class MoonScaleListener : MonoBehaviour
{
    /// <summary>
    /// Weights the moon scale's distance from 1; with weight 0.5 and moon scale 1.2, the transform
    /// scales by 1.1.
    /// </summary>
    [SerializeField] private float scaleWeight = 1f;
    [SerializeField] private float delayAmount = 0.25f;
    
    [SerializeField] private List<BackgroundType> enabledInBackgrounds = new List<BackgroundType>();
    [SerializeField] private List<BackgroundType> disabledInBackgrounds = new List<BackgroundType>();
    

    private Vector3 startScale = Vector3.one;
    private Vector3 startPosition;
    [SerializeField] private Transform transformToScale = null;
    [SerializeField] private Transform transformToTranslate = null;
    [SerializeField] private Vector3 translationWeights;
    [SerializeField] private bool delayInitialize;
    private bool initialized;
    [SerializeField] private bool enabledInCertainEnvironments = false;
    [SerializeField] private bool disabledInCertainEnvironments = false;
    
    [SerializeField] private bool rescalingAllowed = true;

    private UnityEngine.Events.UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        CheckBackgroundCompatibility();
        // Kept in a field so OnDisable removes the same delegate instance that was added.
        backgroundLoadedAction = () =>
        {
            CheckBackgroundCompatibility();
        };
        if (BackgroundLoader.Instance != null)
        {
            BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(backgroundLoadedAction);
        }
    }
    
    private void OnDisable()
    {
        if (BackgroundLoader.Instance != null)
        {
            BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(backgroundLoadedAction);
        }
    }

    private void CheckBackgroundCompatibility()
    {
        if (BackgroundLoader.Instance == null)
        {
            return;
        }
        
        var backgroundType = BackgroundLoader.Instance.GetCurrentBackgroundType();

        // The enabled list wins: when both flags are set, the disabled list is never consulted.
        if (enabledInCertainEnvironments)
        {
            if (enabledInBackgrounds.Contains(backgroundType))
            {
                rescalingAllowed = true;
            }
            else
            {
                rescalingAllowed = false;

                // Writes this object's own transform, not transformToTranslate.
                if (setPositionIfDisabled)
                {
                    transform.localPosition = positionToSetIfDisabled;
                }
            }
        }
        else if (disabledInCertainEnvironments)
        {
            if (disabledInBackgrounds.Contains(backgroundType))
            {
                rescalingAllowed = false;

                if (setPositionIfDisabled)
                {
                    transform.localPosition = positionToSetIfDisabled;
                }
            }
            else
            {
                rescalingAllowed = true;
            }
        }
        else
        {
            // With neither flag set, rescaling is always allowed, overriding the serialized value.
            rescalingAllowed = true;
        }
    }

    private void Start()
    {
        if (delayInitialize)
        {
            StartCoroutine(InitializeCoroutine(delayAmount));
        }
        else
        {
            Initialize();
        }
    }

    private IEnumerator InitializeCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        
        Initialize();
    }

    private void Initialize()
    {
        // Matters on the delayed path, where the object can be destroyed during the wait.
        if (gameObject == null || gameObject.IsDestroyed())
        { 
            return;
        }
        
        if (transformToScale == null)
        {
            transformToScale = transform;
        }

        if (transformToTranslate == null)
        {
            transformToTranslate = transform;
        }

        // Baselines are taken before registering because registration calls UpdateScale
        // immediately.
        startScale = transformToScale.localScale;
        startPosition = transformToTranslate.position;

        initialized = true;

        MoonScaleSetter.TryAddListener(this);
        
        CheckBackgroundCompatibility();
    }

    private void ResetPosition()
    {
        startPosition -= translationWeights * (MoonScaleSetter.Instance.scale - 1);
    }
    
    public void UpdateScale(float targetScale)
    {
        if (!initialized || !rescalingAllowed)
        {
            return;
        }

        // The offset uses the unweighted scale; with translationWeights (0, 2, 0) and scale 1.5,
        // the object sits 1 unit above startPosition in world space.
        transformToTranslate.position = startPosition + translationWeights * (targetScale - 1);
        
        targetScale = (targetScale - 1) * scaleWeight + 1;
        transformToScale.localScale = startScale * targetScale;
    }

    private void OnDestroy()
    {
        // Does nothing when no setter instance exists.
        MoonScaleSetter.TryRemoveListener(this);
    }

    /// <summary>
    /// Read by CheckBackgroundCompatibility whenever a background turns rescaling off.
    /// </summary>
    [SerializeField] private bool setPositionIfDisabled;
    [SerializeField] private Vector3 positionToSetIfDisabled = Vector3.zero;
}
