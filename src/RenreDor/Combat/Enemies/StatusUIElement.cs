/*
 * Selectable icon for one status effect. It shows the effect's sprite on two renderers, a stack
 * count, and a tooltip holding the effect's defined term, plus a sigil term when the effect uses a
 * sigil. Changes in appearance go through the Animator triggers Spawn, ChangedStacks and Despawn.
 * The object is destroyed only when Callback_DespawnAnimationComplete runs. Tooltips open and
 * close on select and deselect, and on selection-state changes while the controller UI is in
 * non-mouse mode.
 */
using System.Collections.Generic;
using RenreDor.Interface;
using Sirenix.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenreDor.Combat.Enemies
{
    public class StatusUIElement : SmartSelectable
    {
        StatusEffect statusEffect;
        [SerializeField] Tooltipable tooltipable;
        [SerializeField] SpriteRenderer iconRenderer;
        [SerializeField] SpriteRenderer iconRenderer_Secondary;
        [SerializeField] TMP_Text stackText;
        [SerializeField] Sprite defaultSprite;
        [SerializeField] Animator animator;
        
        public void InitializeStatusEffect(StatusEffect effect)
        {
            statusEffect = effect;
            // The Spawn trigger is skipped when the animator's object is inactive, but the rest of
            // the setup still runs.
            if (animator.gameObject.activeInHierarchy)
                animator.SetTrigger("Spawn");
            UpdateStackText();
            
            Sprite sprite = StatusIconManager.Instance.GetSpriteDataForStatusEffect(effect).sprite;
            iconRenderer.sprite = sprite;
            iconRenderer_Secondary.sprite = sprite;
            List<DefinedTerm> termsToPass = new List<DefinedTerm>();
            termsToPass.Add(effect.GetDefinedTerm());
            if (effect.UseSigil()) termsToPass.Add(new DefinedTerm(effect.sigil));
            tooltipable.OverrideTooltipTerms(termsToPass);
        }

        /// <summary>
        /// Replaces the stored effect before refreshing the text, so the new stack count is shown.
        /// </summary>
        public void StatusEffectStacksUpdated(StatusEffect effect)
        {
            statusEffect = effect;
            if(animator != null && animator.gameObject.activeInHierarchy)
                animator.SetTrigger("ChangedStacks");
            UpdateStackText();
        }

        void UpdateStackText()
        {
            // Reaching 100 Omen stacks sets the Omen_100 Steam achievement; this check runs on
            // every text refresh, not only the first.
            if (statusEffect.type == StatusEffect.Status.Omen && statusEffect.stacks >= 100)
            {
                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Omen_100, true);
            }
            
            // If it should show stack
            if (statusEffect.ShowStacks()) 
            {
                stackText.text = statusEffect.stacks.ToString();
            }
            else
            {
                // Effects that hide their stacks show an empty label.
                stackText.text = "";
            }
        }

        public void Despawn()
        {
            // With no animator, or an inactive one, nothing happens, so the element is never
            // destroyed.
            if(animator != null && animator.gameObject.activeInHierarchy)
                animator.SetTrigger("Despawn");
        }

        public void Callback_DespawnAnimationComplete()
        {
            Destroy(this.gameObject);
        }
        
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);

            if (!gameObject.activeInHierarchy)
                return;
            
            // In mouse mode, selection-state changes leave the tooltips as they are.
            if (!ControllerUIInputManager.Instance.InNonMouseMode)
                return;
            
            // Only Normal and Selected are handled; any other state keeps the current tooltip
            // visibility.
            switch (state)
            {
                case Selectable.SelectionState.Normal:
                    tooltipable.ShowTooltips(false);
                    break;
                
                case Selectable.SelectionState.Selected:
                    tooltipable.ShowTooltips(true);
                    break;
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            tooltipable.ShowTooltips(false);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            tooltipable.ShowTooltips(true);
        }

        public override bool IsInteractable()
        {
            // this != null uses Unity's destroyed-object check; the element also needs an active
            // object and a group the controller manager currently accepts.
            return this != null
                   && !gameObject.SafeIsUnityNull()
                   && gameObject.activeInHierarchy
                   && selectableGroup != null 
                   && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
        }
    }
}
