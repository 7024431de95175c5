/*
 * Runs one map node that can be picked by mouse or controller. Initialize stores the node's
 * encounter info plus an Unknown-typed copy used when the node is concealed, wires RaycastRouter
 * hover and click events, and sets the tooltip and icon. Picking a node checks that it is allowed
 * and pays any orb cost, generates the encounter, records it with MapManager and MapGenerator,
 * then fires OnNavigationSelected to start loading. Hovering a node tells MapGenerator and each
 * previous node; a previous node that is the current node turns its arrow toward the hovered one
 * every frame. Controller selection callbacks act only in non-mouse mode, leaving mouse input to
 * RaycastRouter.
 */
using System.Linq;
using RenreDor.Encounters;
using RenreDor.GameState;
using RenreDor.Interaction;
using RenreDor.Interface;
using RenreDor.SceneManagement;
using I2.Loc;
using QFSW.QC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using RenreDor.Audio;
using RenreDor.Combat;
using Sirenix.Utilities;
using Random = UnityEngine.Random;

namespace RenreDor.Map
{
    public class SpawnedMapNode : ControllerUIInputManager.ControllerUIElement
    {

        [SerializeField] private RaycastRouter raycastRouter;
        
        [SerializeField] private SpriteRenderer nodeSprite;
        [SerializeField] private SpriteRenderer starSprite;
        [SerializeField] private Sprite starGraphic;
        [SerializeField] private Sprite starGraphic_nonselectable;
        [SerializeField] private Animator animator;
        public MapNode selfMapNode { get; private set; }
        [SerializeField] private EncounterInfo storedEncounterInfo;
        /// <summary>
        /// Same context as storedEncounterInfo but typed Unknown, so concealed nodes get the
        /// Unknown icon.
        /// </summary>
        private EncounterInfo unknownEncounterInfo;
        [SerializeField] private Tooltipable tooltipable;

        [SerializeField] private GameObject pfbGlowingArrows;
        private GameObject glowingArrows;
        public MapGenerator mapGenerator;
        /// <summary>
        /// Set when a following node is hovered; Update turns nextNodeArrow toward it.
        /// </summary>
        public SpawnedMapNode mostRecentlyHoveredNextNode;
        /// <summary>
        /// Only the current node turns its arrow; see Update and SetCurrentNode.
        /// </summary>
        private bool isCurrentNode;
        /// <summary>
        /// When set, choosing this node spends one orb. A current Crossroads node sets this on its
        /// next nodes.
        /// </summary>
        public bool costsOrb;
        /// <summary>
        /// Tracks non-mouse mode and is passed to MapGenerator on hover.
        /// </summary>
        private bool allowAutoscrolling;
        [SerializeField] private NextNodePointer nextNodeArrow;
        [SerializeField] private GameObject controllerHoverIndicator;
        public void Initialize(EncounterInfo encounterInfo, MapNode source, MapGenerator mapGenerator)
        {
            // Returns before any field is assigned when there is no EncounterSetManager.
            if (EncounterSetManager.Instance == null) return;
            if (SceneLoader.bootstrappingComplete)
            {
                // Applies the current input mode once, then follows later changes through the
                // listener removed in OnDestroy.
                OnMouseModeChanged(ControllerUIInputManager.Instance.InNonMouseMode);
                ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnMouseModeChanged);
            }
            this.mapGenerator = mapGenerator;
            selfMapNode = source;
            storedEncounterInfo = encounterInfo;
            unknownEncounterInfo = new EncounterInfo
            {
                type = new EncounterType(EncounterType.Type.Unknown), context = storedEncounterInfo.context
            };
            
            // A boss node at act depth 3 gets the ascension variant of its tooltip terms.
            var allowAscensionTooltipBossNode = encounterInfo.type.type == EncounterType.Type.BossCombat && encounterInfo.context.act.actDepth == 3;
            tooltipable.OverrideTooltipTerms(encounterInfo.type.GetDefinedTerms(allowAscensionTooltipBossNode));
            
            // Clearing each event before adding keeps a repeated Initialize from stacking
            // duplicate handlers.
            raycastRouter.OnStartHoverEvent.RemoveAllListeners();
            raycastRouter.OnStartHoverEvent.AddListener(() =>
            {
                StartHovered();
            });
            
            raycastRouter.OnEndHoverEvent.RemoveAllListeners();
            raycastRouter.OnEndHoverEvent.AddListener(() =>
            {
                EndHover();
            });
            
            raycastRouter.OnFullClickEvent.RemoveAllListeners();
            raycastRouter.OnFullClickEvent.AddListener(() =>
            {
                OnSelected();
            });

            // The guiding arrows spawn only on the start node, and only until the StartTutorial
            // popup event has happened.
            if (source.IsStartNode() && !FullScreenPopupManager.EventHasOccurred(FullScreenPopupManager.PopupEventKey.StartTutorial))
            {
                glowingArrows = Instantiate(pfbGlowingArrows, transform);
            }
            
            
            UpdateMapIcon();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ControllerUIInputManager.Instance.OnMouseModeChanged.RemoveListener(OnMouseModeChanged);
        }

        private void OnMouseModeChanged(bool isNotMouse)
        {
            controllerHoverIndicator.SetActive(isNotMouse);
            allowAutoscrolling = isNotMouse;
        }

        public void OnSelected()
        {
            if(selfMapNode.IsAllowed())
            {   
                // Zero orbs makes an orb-cost node return here with nothing spent or selected;
                // with one or more orbs, exactly one is taken.
                if (costsOrb)
                {
                    if (CardSetManager.Instance.CurrentOrbCount >= 1)
                    {
                        CardSetManager.Instance.CurrentOrbCount--;
                    }
                    else
                    {
                        return;
                    }
                }
                // Blocks further picks while the chosen encounter loads.
                MapManager.Instance.allowSelection = false;
                var encounterData = EncounterSetManager.Instance.GenerateEncounter(storedEncounterInfo);
                MapManager.Instance.selectedEncounter = encounterData;
                MapGenerator.Instance.OnSelectMapNode(selfMapNode);
                // Stage events flagged isNonLoading turn selection back on at once.
                if (encounterData is StageEventEncounterData stageEventEncounterData && stageEventEncounterData.isNonLoading)
                {
                    MapManager.Instance.allowSelection = true;
                }
                // MapManager's listener reads selectedEncounter, so that field has to be set
                // before this invoke.
                MapManager.Instance.OnNavigationSelected?.Invoke();
            }
            
        }
        
        public void EndHover()
        {
            tooltipable.ShowTooltips(false);
            animator.SetBool("Hovered", false);
        }

        public void StartHovered()
        {
            // Hover has no effect while the map is not showing.
            if (!CombatManager.Instance.mapIsShowing) return;
            mapGenerator.OnMapNodeHovered(this, allowAutoscrolling);
            tooltipable.ShowTooltips(true);
            animator.SetBool("Hovered", true);
            // Makes each previous node aim its arrow at this node.
            UpdatePreviousNodeHoverReferenceOnHover();
        }

        public void UpdateMapIcon(bool unknown = false)
        {
            // Starts from the Unknown visual and replaces it with the real one unless unknown is
            // requested. If the table or its icon is null, the current sprite is kept.
            var visualTable = EncounterSetManager.Instance.GetVisualDefintion(unknownEncounterInfo);
            if (!unknown)
            {
                visualTable = EncounterSetManager.Instance.GetVisualDefintion(storedEncounterInfo);
            }
            
            if(visualTable?.mapIcon != null)
            {
                nodeSprite.sprite = visualTable.mapIcon;
            }
        }

        public void Update()
        {
            // The arrow turns only on the current node, with the arrow active and a target set.
            if (mostRecentlyHoveredNextNode == null) return;
            if (!nextNodeArrow.gameObject.activeSelf) return;

            if (!isCurrentNode) return;
            var targetRotation = Quaternion.LookRotation(
                mostRecentlyHoveredNextNode.transform.position - transform.position,
                new Vector3(0, 0, 1));
            // The Slerp factor is unscaled frame time times 15. At 60 fps that is 0.25, so each
            // frame covers a quarter of the remaining angle, and the arrow keeps turning even when
            // timeScale is 0.
            nextNodeArrow.transform.rotation = Quaternion.Slerp(nextNodeArrow.transform.rotation, targetRotation, Time.unscaledDeltaTime*15.0f);
            // The arrow shows whether its target costs an orb.
            nextNodeArrow.SetCostsOrb(mostRecentlyHoveredNextNode.costsOrb);
        }

        public void SetMostRecentlyHoveredNextNode(SpawnedMapNode node)
        {
            mostRecentlyHoveredNextNode = node;
            // A null target clears the reference and hides the arrow.
            if (node == null)
            {
                nextNodeArrow.gameObject.SetActive(false);
                return;
            }

            // The arrow is switched on only for a current Crossroads node. Other nodes store the
            // target but do not activate the arrow here.
            if (isCurrentNode && storedEncounterInfo.type.type == EncounterType.Type.Crossroads)
            {
                nextNodeArrow.gameObject.SetActive(true);
            }
        }

        public void UpdatePreviousNodeHoverReferenceOnHover()
        {
            foreach (var previous in selfMapNode.previousNodes)
            {
                // Previous nodes that have no spawned counterpart are skipped.
                var spawnedNode = mapGenerator.SpawnedNodeFromNode(previous);
                if (spawnedNode == null) continue;
                spawnedNode.SetMostRecentlyHoveredNextNode(this);
            }
        }

        public bool IsOfType(EncounterType.Type type)
        {
            if (storedEncounterInfo.type.type == type) return true;
            return false;
        }
        
        public bool UpdateVisuals(bool includeSelectable = true)
        {
            if (gameObject == null || this == null) return false;
            var canBeSelected = true;
            // An orb-cost node with zero orbs is not targetable even when the map allows it.
            if (costsOrb && CardSetManager.Instance.CurrentOrbCount == 0)
            {
                canBeSelected = false;
            }
            var shouldBeTargetable = includeSelectable && canBeSelected && selfMapNode.IsAllowed();
            var curentTargetableAnimatorBool = animator.GetBool("Targetable");
            // Returns true only when the Targetable flag actually changes, after playing the
            // highlight sound and showing any glowing arrows. On that call the star sprite is left
            // as it was. When nothing changed, the star is refreshed, the arrows are hidden and
            // false is returned.
            if (shouldBeTargetable != curentTargetableAnimatorBool)
            {
                animator.SetBool("Targetable", shouldBeTargetable);
                AudioManager.Trigger(AudioTrigger.TriggerType.Map_HighlightNode, false);
                if (glowingArrows != null) glowingArrows.SetActive(true);
                return true;
            }
            
            if (selfMapNode.IsAllowed())
            {
                starSprite.sprite = starGraphic;
            }
            else
            {
                starSprite.sprite = starGraphic_nonselectable;
            }
            if (glowingArrows != null) glowingArrows.SetActive(false);
            return false;
        }

        public void SetReachable(bool reachable)
        {
            animator.SetBool("Unreachable", !reachable);
        }

        public void SetHidden(bool hidden)
        {
            animator.SetBool("Hidden", hidden);
        }

        public void SetCostsOrb(bool costsOrb)
        {
            this.costsOrb = costsOrb;
        }

        public void SetTooltippable(bool tooltippable, bool allowUnknownTooltip = true)
        {
            // Boss nodes always show their real terms and icon, even when asked to be
            // untooltippable.
            if (tooltippable || storedEncounterInfo.type.type == EncounterType.Type.BossCombat)
            {
                var allowAscensionTooltipBossNode = storedEncounterInfo.type.type == EncounterType.Type.BossCombat && storedEncounterInfo.context.act.actDepth == 3;
                var overridenTerms = storedEncounterInfo.type.GetDefinedTerms(allowAscensionTooltipBossNode);

                if (costsOrb)
                {
                    // Orb-cost nodes add the MapCostsGem term to their tooltip.
                    overridenTerms.Add(new DefinedTerm(DefinedTerm.Term.MapCostsGem));
                }
                tooltipable.OverrideTooltipTerms(overridenTerms);
                UpdateMapIcon(false);
            }
            else
            {
                tooltipable.OverrideTooltipTerms(EncounterType.GetDefinedTerms(EncounterType.Type.Unknown, false));
                UpdateMapIcon(true);
            }

            // The tooltip is switched off only when the node is not tooltippable and unknown
            // tooltips are also disallowed.
            if (!tooltippable && !allowUnknownTooltip)
            {
                tooltipable.enabled = false;
            }
            else
            {
                tooltipable.enabled = true;
            }
        }

        public void SetCurrentNode(bool isCurrent)
        {
            isCurrentNode = isCurrent;
            if (isCurrent)
            {
                // Set initial node arrow reference
                if (selfMapNode.nextNodes.Count > 0)
                {
                    var firstNextNode = mapGenerator.SpawnedNodeFromNode(selfMapNode.nextNodes.First());
                    SetMostRecentlyHoveredNextNode(firstNextNode);
                }

                if (storedEncounterInfo.type.type == EncounterType.Type.Crossroads)
                {
                    foreach (var nextNode in selfMapNode.nextNodes)
                    {
                        var associatedNode = mapGenerator.SpawnedNodeFromNode(nextNode);
                        // A Crossroads node makes every next node except elite combats cost an
                        // orb. The flag is only ever set to true here.
                        var allowOrbCost = !associatedNode.IsOfType(EncounterType.Type.EliteCombat);
                        if (allowOrbCost) associatedNode.SetCostsOrb(true);
                    }
                }
            }
            else
            {
                // Losing current status clears the target and hides the arrow.
                SetMostRecentlyHoveredNextNode(null);
            }
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);
            if (!gameObject.activeInHierarchy) return;
            // In mouse mode the state transition stops here, because RaycastRouter events already
            // drive hover.
            if (!ControllerUIInputManager.Instance.InNonMouseMode) return;
            switch (state)
            {
                case SelectionState.Normal:
                    EndHover();
                    break;
                case SelectionState.Highlighted:
                    break;
                case SelectionState.Selected:
                    // Controller focus counts as a hover and also plays the hover sound.
                    StartHovered();
                    AudioManager.Trigger(AudioTrigger.TriggerType.Interaction_Hover, false);
                    break;
                case SelectionState.Pressed:
                    break;
                case SelectionState.Disabled:
                    break;
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            if (!ControllerUIInputManager.Instance.InNonMouseMode) return;
            EndHover();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            if (!ControllerUIInputManager.Instance.InNonMouseMode) return;
            StartHovered();
        }

        public override void OnSubmit(BaseEventData eventData)
        {
            // Submit does nothing in mouse mode, where clicks arrive through OnFullClickEvent. The
            // base OnSubmit is not called.
            if (!ControllerUIInputManager.Instance.InNonMouseMode) return;
            OnSelected();
        }
        
        public override bool IsInteractable()
        {
            // Interactable only when the object is alive and active in the hierarchy and its
            // selectableGroup passes the input manager's check.
            return this != null && !gameObject.SafeIsUnityNull() && gameObject.activeInHierarchy && selectableGroup != null && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
        }
    }
}
