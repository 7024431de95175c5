/*
 * Shows one enemy intent as a selectable marker. SetType turns on the child object mapped to the
 * intent and sets its tooltip term, while SetText, SetFullyBlocked and hasAnyBlock feed the
 * Animator before TriggerActivationAnimation fires a trigger for that type. Animation events then
 * call the AnimCallback methods, which pass each moment on to the owning EnemyRegionIndicator, so
 * Initialize must run before activation, despawn or SpinToFaceMoon. Despawn removes the marker
 * from the region's intentIndicators list before destroying it. Tooltips follow selection only
 * when the controller input manager is in non-mouse mode.
 */
using System.Collections;
using Cysharp.Threading.Tasks;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using Sirenix.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenreDor.Combat.Interface
{
    public class EnemyIntentIndicator : SmartSelectable
    {
        [SerializeField] private TextMeshPro mainText;
        
        [SerializeField] private GameObject mainBody;
        
        /// <summary>
        /// Set only by Initialize; every AnimCallback and SpinToFaceMoon dereferences it, so they
        /// need Initialize to have run.
        /// </summary>
        private EnemyRegionIndicator regionIndicator;
        
        public EnemyIntentIndicator_MAP enemyIntentIndicatorMap;
        
        [SerializeField] private Animator rootMotionAnimator;

        [SerializeField] public AnimationSegment spinToMoonAnimation;

        [SerializeField] private Tooltipable tooltipable;

        /// <summary>
        /// Chosen by SetType; picks the trigger in TriggerActivationAnimation and decides whether
        /// SetFullyBlocked reaches the Animator.
        /// </summary>
        public Enemy.IntentParameter type { get; private set; }
        public DamageInstance unsafeDamageInstance;
        /// <summary>
        /// Read only when hasAnyBlock is true; with no block the unblocked trigger wins whatever
        /// this holds.
        /// </summary>
        private bool isFullyBlocked;
        [System.NonSerialized] public bool hasAnyBlock;

        /// <summary>
        /// Stores the region that owns this marker and receives its animation callbacks.
        /// </summary>
        public void Initialize(Enemy sourceEnemy, EnemyRegionIndicator enemyRegionIndicator)
        {
            regionIndicator = enemyRegionIndicator;
        }

        public void Despawn()
        {
            // SafeIsUnityNull also treats a destroyed region as null, so despawning after the
            // region is gone skips the list removal.
            if (!regionIndicator.SafeIsUnityNull())
            {
                regionIndicator.intentIndicators.Remove(this);
            }
            
            // Unity's overloaded equality makes a repeated Despawn on an already destroyed marker
            // skip Destroy.
            if(this != null)
                Destroy(gameObject);
        }

        public async UniTask Despawn_Animated()
        {
            rootMotionAnimator.SetTrigger("Despawn");
            
            // Waits 0.4 s of scaled time for the Despawn clip. No cancellation is passed, so
            // Despawn can run after destruction, which its own checks allow for.
            await UniTask.WaitForSeconds(0.4f, false, PlayerLoopTiming.Update);
            
            Despawn();
        }

        public void SetFullyBlocked(bool fullyBlocked)
        {
            // Called possibly after the marker is destroyed; in that case isFullyBlocked is not
            // updated either.
            if (this == null || gameObject == null || rootMotionAnimator == null) return;
            
            isFullyBlocked = fullyBlocked;
            // Only attack markers get the FullyBlocked bool, and only if SetType ran first; other
            // types just keep the stored flag.
            if (type == Enemy.IntentParameter.Attack)
            {
                rootMotionAnimator.SetBool("FullyBlocked", fullyBlocked);
            }
        }

        public void SetAnimationSpeed(float speed)
        {
            rootMotionAnimator.SetFloat("ActivationRate", speed);
        }

        public void SetText(string newText)
        {
            mainText.text = newText;
        }

        public void UpdateTextAnimation()
        {
            rootMotionAnimator.SetTrigger("TextUpdated");
        }

        public void SetType(Enemy.IntentParameter intentType)
        {
            // Shows the object whose key equals intentType and hides every other one, skipping
            // null entries; if no key matches, all mapped objects end up hidden.
            enemyIntentIndicatorMap.intentObjectMap_DO_NOT_MODIFY.ForEach(kvp =>
            {
                if (kvp.Value != null)
                {
                    kvp.Value.SetActive(kvp.Key == intentType);
                }
            });

            type = intentType;
            // Keeps the tooltip in step with the shown type.
            SetTooltip(intentType);
        }

        public void SetTooltip(Enemy.IntentParameter intentType)
        {
            // GiveCard maps to the IntentCard term, and Unknown or any unlisted value falls to
            // IntentUnknown.
            switch (intentType)
            {
                case Enemy.IntentParameter.Attack:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentAttack));
                    break;
                
                case Enemy.IntentParameter.Buff:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentBuff));
                    break;
                
                case Enemy.IntentParameter.Cast:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentCast));
                    break;
                
                case Enemy.IntentParameter.GiveCard:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentCard));
                    break;
                
                case Enemy.IntentParameter.Heal:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentHeal));
                    break;
                
                case Enemy.IntentParameter.Summon:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentSummon));
                    break;
                
                case Enemy.IntentParameter.Moon:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentMoon));
                    break;

                case Enemy.IntentParameter.Stunned:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentStunned));
                    break;
                
                default:
                    tooltipable.OverrideTooltipTerms(new DefinedTerm(DefinedTerm.Term.IntentUnknown));
                    break;
            }
        }
        
        public void TriggerActivationAnimation()
        {
            // Each case copies Time.timeScale into the Animator speed before triggering so the
            // clip runs at game speed; a type without a case fires nothing and leaves the speed
            // unchanged.
            switch (type)
            {
                case Enemy.IntentParameter.Attack:
                    rootMotionAnimator.speed = Time.timeScale;
                    // Three attack outcomes: no block at all gives AttackUnblocked, a block marked
                    // full gives AttackBlocked, and any other block gives the partial Attack clip.
                    if(!hasAnyBlock)
                        rootMotionAnimator.SetTrigger("AttackUnblocked");
                    else if (isFullyBlocked)
                        rootMotionAnimator.SetTrigger("AttackBlocked");
                    else
                        rootMotionAnimator.SetTrigger("Attack");
                    break;
                case Enemy.IntentParameter.Buff:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Buff");
                    break;
                case Enemy.IntentParameter.Cast:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Cast");
                    break;
                case Enemy.IntentParameter.GiveCard:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("GiveCard");
                    break;
                case Enemy.IntentParameter.Heal:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Heal");
                    break;
                case Enemy.IntentParameter.Summon:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Summon");
                    break;
                case Enemy.IntentParameter.Moon:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Moon");
                    break;
                case Enemy.IntentParameter.Unknown:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Unknown");
                    break;
                case Enemy.IntentParameter.Stunned:
                    rootMotionAnimator.speed = Time.timeScale;
                    rootMotionAnimator.SetTrigger("Stunned");
                    break;
            }
        }

        /// <summary>
        /// Raised by attack clip events: refreshes the text pulse, then reports the shield hit to
        /// the region.
        /// </summary>
        public void AnimCallback_AttackHitShield()
        {
            UpdateTextAnimation();
            regionIndicator.Callback_AttackHitShield();
        }
        
        /// <summary>
        /// Same as a shield hit, but flags the region that the shield was skipped.
        /// </summary>
        public void AnimCallback_AttackSkippedShield()
        {
            UpdateTextAnimation();
            regionIndicator.Callback_AttackHitShield(skippedShield: true);
        }
        
        /// <summary>
        /// Attack clip reached the moon: the region is told first, then a small screen shake plays.
        /// </summary>
        public void AnimCallback_AttackHitMoon()
        {
            regionIndicator.Callback_AttackHitMoon();
            ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Small);
        }
        
        public void AnimCallback_AttackHitShieldFullyBlocked()
        {
            regionIndicator.Callback_AttackHitShieldFullyBlocked();
            ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Small);
        }

        /// <summary>
        /// This and the callbacks below only relay each non-attack activation moment to the region
        /// indicator.
        /// </summary>
        public void AnimCallback_CastTriggered()
        {
            regionIndicator.Callback_CastTriggered();
        }

        public void AnimCallback_BuffTriggered()
        {
            regionIndicator.Callback_BuffTriggered();
        }

        public void AnimCallback_GiveCardTriggered()
        {
            regionIndicator.Callback_GiveCardTriggered();
        }

        public void AnimCallback_HealTriggered()
        {
            regionIndicator.Callback_HealTriggered();
        }
        
        public void AnimCallback_SummonTriggered()
        {
            regionIndicator.Callback_SummonTriggered();
        }
        
        public void AnimCallback_MoonTriggered()
        {
            regionIndicator.Callback_MoonTriggered();
        }

        public void AnimCallback_UnknownTriggered()
        {
            regionIndicator.Callback_UnknownTriggered();
        }
        
        public void AnimCallback_StunnedTriggered()
        {
            regionIndicator.Callback_StunnedTriggered();
        }
        
        /// <summary>
        /// Coroutine that turns the marker about z over spinToMoonAnimation.duration seconds,
        /// easing along motionCurve.
        /// </summary>
        public IEnumerator SpinToFaceMoon()
        {
            float startingAngle = transform.localEulerAngles.z;
            // Adding 90° points the marker's local down axis at the region's center; a region
            // straight to the right gives a signed angle of 0 and a goal of 90°.
            float goalAngle = Vector2.SignedAngle(Vector2.right, regionIndicator.transform.position - transform.position) + 90f;

            float timeRemaining = spinToMoonAnimation.duration;
            
            while (timeRemaining > 0f)
            {
                // Stops the spin if the marker is destroyed mid-way.
                if (this == null)
                {
                    break;
                }
                
                // t runs from 1 down toward 0 as time is used up; with a 0.5 s duration, after
                // 0.25 s t is 0.5, and rotationT is 1 minus the curve there.
                float t = timeRemaining / spinToMoonAnimation.duration;
                float rotationT = 1f - spinToMoonAnimation.motionCurve.Evaluate(t);
                // LerpAngle takes the shorter way round, so 350° to 10° turns through 0° rather
                // than back through 180°.
                transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.LerpAngle(startingAngle, goalAngle, rotationT));
                timeRemaining -= Time.deltaTime;
                yield return null;
            }

            if (this != null)
            {
                // The loop's last frame stops short of the goal, so the final angle is set
                // exactly.
                transform.localRotation = Quaternion.Euler(0f, 0f, goalAngle);
            }
        }

        public void SetVisible(bool visible)
        {
            mainBody.SetActive(visible);
        }
        
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);

            // Skips tooltip changes for inactive markers.
            if (!gameObject.activeInHierarchy)
                return;
            
            // In mouse mode, selection state changes leave tooltips alone.
            if (!ControllerUIInputManager.Instance.InNonMouseMode)
                return;

            switch (state)
            {
                case SelectionState.Normal:
                    tooltipable.ShowTooltips(false);

                    break;

                case SelectionState.Selected:
                    tooltipable.ShowTooltips();
                    break;
            }
        }
        
        /// <summary>
        /// Controller deselection hides the tooltip even when no state transition follows.
        /// </summary>
        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);

            if (!ControllerUIInputManager.Instance.InNonMouseMode)
                return;
            
            tooltipable.ShowTooltips(false);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);

            if (!ControllerUIInputManager.Instance.InNonMouseMode)
                return;

            tooltipable.ShowTooltips();
        }

        /// <summary>
        /// Navigable only while alive, active in the hierarchy and in a selectable group the input
        /// manager currently accepts.
        /// </summary>
        public override bool IsInteractable()
        {
            return this != null
                   && !gameObject.SafeIsUnityNull()
                   && gameObject.activeInHierarchy
                   && selectableGroup != null
                   && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
        }
        
        /// <summary>
        /// Timing for SpinToFaceMoon: duration in seconds and a curve sampled on the remaining-time
        /// fraction.
        /// </summary>
        [System.Serializable]
        public class AnimationSegment
        {
            public float duration;
            public AnimationCurve motionCurve;
        }

    }
}
