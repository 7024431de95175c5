/*
 * Keeps one StatusUIElement per status key as children of this transform, mirroring a combatant's
 * status effects. Each update despawns elements whose key has gone and spawns elements for newly
 * shown effects. It refreshes the stack text where stacks differ from a copy of the state saved at
 * the end of the previous update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Sirenix.Serialization;
using Sirenix.Utilities;

namespace RenreDor.Combat.Enemies
{
    public class StatusEffectZone : MonoBehaviour
    {
        [SerializeField] GameObject statusUIElementPrefab;
        private Dictionary<StatusEffect.StatusKey, StatusUIElement> uiElements = new Dictionary<StatusEffect.StatusKey, StatusUIElement>();
        private CombatantState previousState = new CombatantState(maxHealth: 0, curHealth: 0);

        /// <summary>
        /// Destroys the elements at once and empties the map; the despawn paths only start an
        /// animation.
        /// </summary>
        private void DeleteAllElements()
        {
            foreach (var element in uiElements.Values)
            {
                Destroy(element.gameObject);
            }
            
            uiElements.Clear();
        }
        
        /// <summary>
        /// Only triggers despawn animations; the map keeps its entries.
        /// </summary>
        public void DespawnAllStatus_EnemyDestroyed()
        {
            foreach (var element in uiElements.Values)
            {
                element.Despawn();
            }
        }


        void PopulateFromCombatant(Combatant combatant)
        {
            List<StatusEffect.StatusKey> removedStatuses = new();
            // Collect statuses that are no longer present
            uiElements.Keys.ForEach(oldStatus =>
            {
                if (!combatant.state.statusEffects.Any(status => oldStatus.Equals(status.GetStatusKey())))
                {
                    removedStatuses.Add(oldStatus);
                }
            });

            removedStatuses.ForEach(removedStatusKey =>
            {
                // Keys of type None and ShieldApplied are never despawned or removed here, so
                // their elements stay after the status is gone.
                if (removedStatusKey.type != StatusEffect.Status.None && removedStatusKey.type != StatusEffect.Status.ShieldApplied)
                {
                    uiElements[removedStatusKey].Despawn();
                    uiElements.Remove(removedStatusKey);
                }
            });

            foreach (var effect in combatant.state.statusEffects)
            {
                if(effect.ShowStatus())
                {
                    var currentEffectStatusKey = effect.GetStatusKey();
                    // Only effects whose ShowStatus is true reach this point, so hidden effects
                    // never get an element.
                    var needToAdd = !uiElements.ContainsKey(effect.GetStatusKey());
                    var isStackDiff = false;
                    if (!needToAdd)
                    {
                        // Stacks are compared with the snapshot from the previous call, not with
                        // the effect the element holds.
                        isStackDiff = previousState.statusEffects.Find((status) => currentEffectStatusKey.Equals(status.GetStatusKey())).stacks != effect.stacks;
                    }

                    if (needToAdd)
                    {
                        var go = GameObject.Instantiate(statusUIElementPrefab, this.transform);
                        var ui = go.GetComponent<StatusUIElement>();
                        ui.InitializeStatusEffect(effect);
                        uiElements.Add(effect.GetStatusKey(), ui);
                    } else if (isStackDiff)
                    {
                        Debug.Log(effect.GetStatusKey().type);
                        uiElements[effect.GetStatusKey()].StatusEffectStacksUpdated(effect);
                    }
                    
                }
            }
            
            // The snapshot is taken after the UI updates, so the next call can detect stack
            // changes.
            previousState = combatant.state.Copy();
        }

        public void UpdateFromCombatant(Combatant combatant)
        {
            PopulateFromCombatant(combatant);
        }
    }
}
