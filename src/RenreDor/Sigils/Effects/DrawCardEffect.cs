/*
 * Describes drawing cards, with an optional rune condition, an extra conditional draw, duplication
 * and attribute infusion. The combat parameters hold two draw instances in a fixed order, the main
 * draw first and the additional draw second. SourceSigilUpdated re-points the three SmartValues at
 * the owning sigil so their counts read from it.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Geometry;
using static RenreDor.Geometry.Tile;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DrawCardEffect : SigilEffect {
		[Space]
		[SerializeField]
		private SmartValue drawCount = new(1);

		public DrawCardEffect(int count) {
			this.drawCount = new SmartValue(count);
		}

		public bool drawCardsConditionally;

		public List<TileTypes> selfRunesRequiredForDraw = new();

		[Space]
		public bool drawAdditionalCardsConditionally;

		[SerializeField]
		private SmartValue additionalDrawCount = new SmartValue(0);

		[SerializeField]
		private SmartValue duplicationCount = new SmartValue(0);

		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
		public List<SpecialAttribute.attributeType> attributesRequired = new List<SpecialAttribute.attributeType>();

		public bool duplicateCardsDrawn;
		public bool activateTrigger;
		[SerializeField]
		public SigilTrigger.SigilTriggerType activateTriggerType;

		public bool infuseWithRune;
		[SerializeField]
		public int infuseWithRuneCount = 1;

		[SerializeField]
		public TileTypes infuseWithRuneType = TileTypes.Damage;

		public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = null) {
			// The main draw applies when no condition is set, or when the owning sigil's default
			// shape holds any one of the listed rune tile types; for example, listing Damage
			// passes for a shape with one Damage tile. A null sigil or a null list fails the
			// condition.
			if (!this.drawCardsConditionally || 
			    this.Sigil != null &&
			    this.selfRunesRequiredForDraw != null &&
			    this.selfRunesRequiredForDraw.Any((tileType) => this.Sigil._defaultShape.shape.HasTileType(tileType))
			   ) {
				return new List<CombatParameter> {
					new DrawInstance {
						cardAmount = this.drawCount.GetValue(selfSigil)
					},
					new DrawInstance {
						cardAmount = this.additionalDrawCount.GetValue(selfSigil)
					}
				};
			}
			else {
				// When the condition fails the main draw becomes zero cards, but the additional
				// draw is still included unchanged.
				return new List<CombatParameter> {
					new DrawInstance {
						cardAmount = 0
					},
					new DrawInstance {
						cardAmount = this.additionalDrawCount.GetValue(selfSigil)
					}
				};
			}
		}

		public override string GetLocalizedDescription(SigilStats appliedStats = default) {
			return "";
		}

		public override bool GetReversibility() {
			return false;
		}

		public override void SourceSigilUpdated() {
			this.drawCount.SetSelfSigil(Sigil);
			this.additionalDrawCount.SetSelfSigil(Sigil);
			this.duplicationCount.SetSelfSigil(Sigil);
		}

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// Infuse is listed once, ahead of the attribute terms, and only when at least one
			// attribute is added.
			if (attributesToAdd != null && attributesToAdd.Count > 0) {
				descTerms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
				foreach (SpecialAttribute attribToAdd in attributesToAdd) {
					descTerms.Add(attribToAdd.GetDefinedTerm());
				}
			}

			return descTerms;
		}

		public override int GetPriorityOrder() {
			// Draws with the conditional extra sort into the top-card-relevance group instead of
			// the standard draw group.
			if (this.drawAdditionalCardsConditionally)
				return PriorityGroups.Setup_DrawWithTopCardRelevance;
			else
				return PriorityGroups.Setup_StandardCardDraw;
		}

		public SmartValue DrawCount_LocalizationOnly() => this.drawCount;
	}
}
