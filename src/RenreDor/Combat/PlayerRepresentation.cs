/*
 * The player's combatant, registered as the static Instance when it wakes. Its damage and healing
 * overrides wrap the base Combatant logic, then add run stats, an ascension max-health penalty,
 * screen shake, sound and updates to the world and HUD health bars. The max-health methods change
 * maxHealth and then call the heal or damage path with zero or the gain, so the bars refresh.
 */
using System;
using Cysharp.Threading.Tasks;
using RenreDor.Ascension;
using RenreDor.Audio;
using RenreDor.Interface;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.VFX;

namespace RenreDor.Combat
{
    public class PlayerRepresentation : Combatant
    {
        public static PlayerRepresentation Instance;

        public readonly UnityEvent<SigilTrigger.DamageDealtData> onPlayerTakeDamage = new UnityEvent<SigilTrigger.DamageDealtData>();
        [SerializeField] private UnityEvent<Vector3, float> onPlayerTakeDamageSerialized = new UnityEvent<Vector3, float>();
        [SerializeField] private PlayerHealthBarController hudHealthBar;
        
        void Awake()
        {
            Instance = this;
            
            RegisterCombatant();
        }

        public void Initialize(CombatantState newState)
        {
            // Forwards each damage event to the serialized event with the player's position and
            // the amount.
            onPlayerTakeDamage.AddListener((data) => onPlayerTakeDamageSerialized.Invoke(transform.position, data.amount));
            
            state = newState;
            if (!healthBar.SafeIsUnityNull())
            {
                healthBar.SetHealth(state.curHealth, state.maxHealth, false);
            }

            if (!hudHealthBar.SafeIsUnityNull())
            {
                hudHealthBar.SetHealth(state.curHealth, state.maxHealth, false);
            }
        }

        protected override void ProcessDeath()
        {
            Debug.Log("PLAYER HAS DIED!");
            SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Lose_Run);
        }
        
        public override async UniTask ProcessDamage(int damage, bool reduceImpervious = false, bool instantaneous = false, bool maxHealthDamage = false)
        {
            // Health before the hit caps the recorded damage: 15 damage at 10 health records 10.
            int healthBeforeDamage = state.curHealth;
            
            await base.ProcessDamage(damage, reduceImpervious: reduceImpervious, instantaneous: instantaneous, maxHealthDamage: maxHealthDamage);
            
            // With this ascension key, every damaging hit also costs one max health.
            if (damage > 0 && AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.Passive_MaxHealthLossOnDamage))
            {
                state.maxHealth--;
                state.CheckHealthSaftey();
            }
            
            if (!healthBar.SafeIsUnityNull())
            {
                healthBar.SetHealth(state.curHealth, state.maxHealth, true);
            }
            
            if (!hudHealthBar.SafeIsUnityNull())
            {
                hudHealthBar.SetHealth(state.curHealth, state.maxHealth, true);
            }

            // A hit of zero or less does not shake the screen, play sound or raise the damage
            // event.
            if (damage > 0)
            {
                if (SaveUtility.unsafe_cachedRunData != null)
                {
                    SaveUtility.unsafe_cachedRunData.AddToStat_Run(RunSummary.StatType.DamageTaken, Mathf.Min(damage, healthBeforeDamage));
                }
                
                ScreenShakeManager.Instance?.Shake(ScreenShakeManager.ShakePresetType.Large);
                onPlayerTakeDamage.Invoke(new SigilTrigger.DamageDealtData(){amount = damage});
                AudioManager.Trigger(AudioTrigger.TriggerType.Player_TakeDamage);
            }
        }
        
        public async UniTask ProcessHealing_AndTrackStat(int healing)
        {
            if (SaveUtility.unsafe_cachedRunData != null)
            {
                // Only health actually restored is recorded: max 30, current 25 and healing 10
                // record 5.
                SaveUtility.unsafe_cachedRunData.AddToStat_Run(RunSummary.StatType.DamageHealed, Mathf.Min(healing, state.maxHealth - state.curHealth));
            }
            
            await ProcessHealing(healing);
        }
        
        public override async UniTask ProcessHealing(int healing)
        {
            await base.ProcessHealing(healing);
            healthBar.SetHealth(state.curHealth, state.maxHealth, true);
            hudHealthBar.SetHealth(state.curHealth, state.maxHealth, true);
        }

        public async UniTask ProcessMaxHealthHealing(int healing)
        {
            // Raises max health and current health by the same amount.
            state.maxHealth += healing;
            state.CheckHealthSaftey();
            
            await ProcessHealing(healing);
        }

        public async UniTask ProcessMaxHealthGain(int healing, bool alsoHeal = false)
        {
            state.maxHealth += healing;
            state.CheckHealthSaftey();

            if (alsoHeal)
            {
                await ProcessHealing(healing);
            }
            else
            {
                // Healing of zero only refreshes the health bars after the max health change.
                await ProcessHealing(0);
            }
        }

        public async UniTask ProcessMaxHealthLoss(int healthLoss)
        {
            state.maxHealth -= healthLoss;
            // Zero damage refreshes the bars and skips the parts that need positive damage.
            await ProcessDamage(0);
        }
    }
}
