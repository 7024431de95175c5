/*
 * Describes an attack that deals damage per hit over a number of hits, can apply or remove an
 * on-hit status, and can add a conditional extra hit. GetCombatParameters turns the configured
 * options into combat parameters, and the disabled options are written back into the serialized
 * fields as zero or empty values. SourceSigilUpdated binds every SmartValue to the owning sigil.
 * The _ForcedSigil getters briefly rebind one SmartValue to another sigil, read it, and then
 * restore the old binding. targetingMode decides whether the player is asked to pick a target and
 * sets the priority offset.
 */
using System;
using System.Collections.Generic;
using Febucci.UI;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using MoreMountains.Feedbacks;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class AttackEffect : SigilEffect 
	{
		public enum AttackTargetingMode
		{
			Targeted = 0,
			Universal = 1,
			LowHealth = 2,
			HighHealth = 3,
			Boss = 4,
			NotAttacking = 5,
			Random = 6,
		}

		[SerializeField]
		public bool dealDamage = true;
		#region Knock on Hit
		[SerializeField] 
		public AttackTargetingMode targetingMode;

		[SerializeField] 
		private SmartValue damagePerHit;

        [SerializeField]
        private SmartValue numberOfHits = new SmartValue(1);

		[SerializeField]
		public SmartValue visualOnlyBias = new SmartValue(0);

		#endregion
		#region Status On Hit
		[SerializeField] 
		public bool applyStatusEffect;

		[SerializeField] 
		private StatusEffect onHitStatusEffect;


		[Space] [SerializeField] 
		public SmartValue smartValueStatusStacks = new SmartValue(1);

		[Space] [SerializeField] 
		public bool useSmartValueForStacks;

		public bool multiplyStatusEffect;

		[SerializeField]
		public SmartValue thenMultiplyByThisAmount = new SmartValue(1);

		[Space]
		[SerializeField] 
		public bool removeStatusEffect;

		[SerializeField] 
		public StatusEffect onHitRemoveStatusEffect;


		public SmartValue GetDamagePerHit_LocOnly()
		{
			return damagePerHit;
		}

		/// <summary>
		/// Swaps the shared damagePerHit binding to the given sigil, reads it through the int
		/// conversion, then puts back the earlier binding so later readers see the owning sigil
		/// again.
		/// </summary>
		public int GetDamagePerHit_LocOnly_ForcedSigil(SigilDefinition sigil)
		{
			var oldSelfSigil = damagePerHit.GetSelfSigil();
			damagePerHit.SetSelfSigil(sigil);
			var result = (int) damagePerHit;
			damagePerHit.SetSelfSigil(oldSelfSigil);
			return result;
		}

		/// <summary>
		/// Uses the same swap-and-restore pattern, but reads through GetValue(sigil), which also
		/// passes the sigil directly.
		/// </summary>
		public int GetDamagePerHitFromSmartValue_LocOnly_ForcedSigil(SigilDefinition sigil)
		{
			var oldSelfSigil = damagePerHit.GetSelfSigil();
			damagePerHit.SetSelfSigil(sigil);
			var result = damagePerHit.GetValue(sigil);
			damagePerHit.SetSelfSigil(oldSelfSigil);
			return result;
		}

		/// <summary>
		/// Uses the same swap-and-restore pattern on the status stack value.
		/// </summary>
		public int GetStatusStacksPerHit_LocOnly_ForcedSigil(SigilDefinition sigil)
		{
			var oldSelfSigil = smartValueStatusStacks.GetSelfSigil();
			smartValueStatusStacks.SetSelfSigil(sigil);
			var result = (int) smartValueStatusStacks;
			smartValueStatusStacks.SetSelfSigil(oldSelfSigil);
			return result;
		}

		public SmartValue GetNumberOfHits_LocOnly()
		{
			return numberOfHits;
		}

		public StatusEffect GetOnHitStatusEffect()
		{
			return onHitStatusEffect;
		}


		public SmartValue GetStatusStacks_LocOnly()
		{
			return smartValueStatusStacks;
		}

		#endregion
		/// <summary>
		/// Runs as a side effect on the serialized fields. When a flag is off, the matching values
		/// are overwritten, so turning the flag back on later starts from zero rather than from the
		/// earlier value.
		/// </summary>
		public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = null)
		{

			if (!applyStatusEffect && onHitStatusEffect.type != StatusEffect.Status.None)
			{
				onHitStatusEffect = new StatusEffect
				{
					type = StatusEffect.Status.None
				};
			}
			if (!dealDamage)
			{
				damagePerHit = new SmartValue(0);
				numberOfHits = new SmartValue(0);
			}
			if (!hasConditionalExtraHit)
			{
				extraHitDamagePerHit = new SmartValue(0);
				extraHitNumberOfHits = new SmartValue(0);
			}
			// With a status enabled and useSmartValueForStacks set, the base stacks become 0 and
			// the offset closure works out the count on each call. It captures this call's
			// selfSigil, rebinds to it, reads, and restores. Without the SmartValue option, the
			// base stacks stay as configured and the offset is 0.
			if (!applyStatusEffect)
			{
				onHitStatusEffect.stacks = 0;
				onHitStatusEffect.GetOffsetStacks = () => 0;
			}
			else if (useSmartValueForStacks)
			{
				onHitStatusEffect.stacks = 0;
				onHitStatusEffect.GetOffsetStacks = () =>
				{
					var oldSigil = smartValueStatusStacks.GetSelfSigil();
					smartValueStatusStacks.SetSelfSigil(selfSigil);
					var result   = smartValueStatusStacks.GetValue();
					smartValueStatusStacks.SetSelfSigil(oldSigil);
					return result;
				};
			}
			else
			{
				onHitStatusEffect.GetOffsetStacks = () => 0;
			}

			// thenMultiplyByThisAmount is reset to 1 here but is not read anywhere else in this
			// method.
			if (!multiplyStatusEffect)
			{
				thenMultiplyByThisAmount = new SmartValue(1);
			}

			// Min/max damage is allowed only for the Universal and NotAttacking modes.
			var allowMinMaxDamage = targetingMode == AttackTargetingMode.Universal || targetingMode == AttackTargetingMode.NotAttacking;

            // Always returns three entries in a fixed order: main damage, status application,
            // extra-hit damage. Disabled entries are kept in the list with allowProcessing set to
            // false.
            return new List<CombatParameter>
			{
				new DamageInstance
				{
					damageAmount    = damagePerHit.GetValue(selfSigil),
					damageCount     = numberOfHits.GetValue(selfSigil),
					allowProcessing = dealDamage,
					allow_minMaxDamage = allowMinMaxDamage
				},
				new ApplyEffectInstance
				{
					effect = onHitStatusEffect,

					allowProcessing = applyStatusEffect
				},
				new DamageInstance
				{
					damageAmount     = extraHitDamagePerHit.GetValue(selfSigil),
					damageCount      = extraHitNumberOfHits.GetValue(selfSigil),
					allowProcessing  = hasConditionalExtraHit,
					allow_minMaxDamage = allowMinMaxDamage
				}

            };
		}

		public override void SourceSigilUpdated()
		{
			damagePerHit.SetSelfSigil(this.Sigil);
			numberOfHits.SetSelfSigil(this.Sigil);
			extraHitDamagePerHit.SetSelfSigil(this.Sigil);
			extraHitNumberOfHits.SetSelfSigil(this.Sigil);
			smartValueStatusStacks.SetSelfSigil(this.Sigil);
			thenMultiplyByThisAmount.SetSelfSigil(this.Sigil);
		}

		/// <summary>
		/// Only Targeted asks for a single enemy with a prompt; every other mode falls out of the
		/// switch and returns null.
		/// </summary>
		public override SelectionTarget GetSelectionRequirement()
		{
			switch (targetingMode)
			{
				case AttackTargetingMode.Targeted:
					return new SingleEnemyTarget()
					{
						source              = _sigil,
						localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_AttackEnemy.Standard
					};
				case AttackTargetingMode.Boss:
				case AttackTargetingMode.HighHealth:
				case AttackTargetingMode.LowHealth:
				case AttackTargetingMode.Random:
					break;
				case AttackTargetingMode.Universal:
					break;
				case AttackTargetingMode.NotAttacking:
					break;
				default:
					break;
			}

			return null;
		}

		/// <summary>
		/// Adds the damage term only when both the damage per hit and the hit count are above 0.
		/// The SmartValues are compared with ints through their conversions.
		/// </summary>
		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
		{
			var list = new List<DefinedTerm>();


			if (damagePerHit > 0 && numberOfHits > 0)
			{
				var defDamage = new DefinedTerm(DefinedTerm.Term.Damage);
				if (defDamage.ShouldDisplay())
					list.Add(defDamage);

				

			}

			var definedTerm = onHitStatusEffect.GetDefinedTerm();
			if (definedTerm.ShouldDisplay())
			{
				list.Add(definedTerm);

				
			}

			// Status terms that depend on the on-hit status are added one by one, each only if it
			// should display.
			var terms = onHitStatusEffect.GetDependentDefinedTerms();
			foreach (var term in terms)
			{
				if (term.ShouldDisplay())
				{
					list.Add(term);
				}
			}

			definedTerm = onHitRemoveStatusEffect.GetDefinedTerm();
			if (definedTerm.ShouldDisplay())
			{
				list.Add(definedTerm);
			}

			// When the extra hit is live, a second damage term may be added, followed by one term
			// per required attribute; null terms are skipped.
			if (hasConditionalExtraHit && extraHitDamagePerHit > 0 && extraHitNumberOfHits > 0)
			{
				var defDamage = new DefinedTerm(DefinedTerm.Term.Damage);
				if (defDamage.ShouldDisplay())
					list.Add(defDamage);

				foreach (var attrType in mustHaveTheseAttributes)
				{
					var attrTerm = new SpecialAttribute { type = attrType }.GetDefinedTerm();
					if (attrTerm != null)
						list.Add(attrTerm);
				}
			}

			return list;
		}


		/// <summary>
		/// One pile condition for the extra hit: the count of cards in pile is compared with count
		/// using operation.
		/// </summary>
		[Serializable]
		public struct CardCountInPileRequirement
		{
			public enum Operation
			{
				GreaterThanOrEqual = 1,
				LessThanOrEqual = 2,
			}

			public CombatPileType pile;
			public int count;
			public Operation operation;
		}


		[SerializeField]
		public List<SpecialAttribute.attributeType> mustHaveTheseAttributes = new List<SpecialAttribute.attributeType>();

        [SerializeField]
        public List<CardCountInPileRequirement> mustHaveCardsInPiles = new List<CardCountInPileRequirement>();

        #region Less Common Attack Options

		[Space]
		[SerializeField]
		public bool hasConditionalExtraHit;

		[SerializeField]
		private SmartValue extraHitDamagePerHit = new SmartValue(0);

		[SerializeField]
		private SmartValue extraHitNumberOfHits = new SmartValue(1);

        #endregion
        /// <summary>
        /// Returns false at the first failed check. The order is: a sigil exists, the flag is set,
        /// both extra values are non-zero, and every required attribute is present. Pile checks run
        /// only when CombatManager.Instance exists. For example, GreaterThanOrEqual with count 3
        /// and 2 cards in the pile returns false. Operation values other than the two listed always
        /// pass.
        /// </summary>
        public bool ShouldApplyExtraHit()
		{
			if (Sigil == null)
				return false;

			if (hasConditionalExtraHit == false)
			{
				return false;
			}

			if (extraHitDamagePerHit == 0 || extraHitNumberOfHits == 0)
			{
				return false;
			}

			foreach (var requiredAttribute in mustHaveTheseAttributes)
			{
				if (Sigil.HasAttribute(requiredAttribute, SpecialAttributeFilter.All) == false)
				{
					return false;
				}
			}

			if (CombatManager.Instance != null)
			{
				if (mustHaveCardsInPiles != null)
				{
					foreach (var requirement in mustHaveCardsInPiles)
					{
						int count = CombatManager.Instance.GetPileCount(requirement.pile);
						switch (requirement.operation)
						{
							case CardCountInPileRequirement.Operation.GreaterThanOrEqual:
								if (count < requirement.count)
									return false;
								break;
							case CardCountInPileRequirement.Operation.LessThanOrEqual:
								if (count > requirement.count)
									return false;
								break;
						}
					}
				}
			}

			return true;
		}


		/// <summary>
		/// The offsets are LowHealth 5, HighHealth 10, Targeted 15 and Boss 17; all other modes get
		/// 0. For example, Targeted with both damage and status gives Main_StatusesAttacking + 15,
		/// and damage alone gives Main_Attacking + 15.
		/// </summary>
		public override int GetPriorityOrder()
		{
			int offset = 0;
			switch (targetingMode)
			{
				case AttackTargetingMode.LowHealth:
					offset = 5;
					break;
				case AttackTargetingMode.HighHealth:
					offset = 10;
					break;
				case AttackTargetingMode.Targeted:
					offset = 15;
					break;
				case AttackTargetingMode.Boss:
					offset = 17;
					break;
			}

			if (applyStatusEffect && !dealDamage)
			{
				return PriorityGroups.Main_StatusesPure + offset;
			}
			if (applyStatusEffect && dealDamage)
			{
				return PriorityGroups.Main_StatusesAttacking + offset;
			}

			return PriorityGroups.Main_Attacking + offset;
		}
	}
}
