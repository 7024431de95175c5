/*
 * Defines a rune-infusing effect that asks the player to pick one card in hand. The prompt depends
 * on the rune source, the tile type and the count, and the effect reports glossary terms for the
 * added tile type. The count is a SmartValue that is bound again to the owning sigil whenever the
 * source sigil changes, so prompts and terms follow the current sigil.
 */
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using I2.Loc;

namespace RenreDor.Sigils.Effects
{
    public class TargetedCardAddRunesEffect : SigilEffect
    {
        public override void SourceSigilUpdated()
        {
            // Runs whenever the source sigil is updated, so the count is tied to the current Sigil
            // rather than an earlier one.
            addedTileCount.SetSelfSigil(Sigil);
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            var terms = new List<DefinedTerm>()
            {
                new DefinedTerm(DefinedTerm.Term.RuneInfuse),
            };
            // Rune Infuse is always listed. A Shield tile adds the Shield term, a Damage tile adds
            // the damage-tile term, and any other tile type adds nothing more.
            switch (addedTileType)
            {
                case Tile.TileTypes.Shield:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Shield));
                    break;
                case Tile.TileTypes.Damage:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.DamageTile));
                    break;
            }
            return terms;
        }
        public Tile.TileTypes addedTileType = Tile.TileTypes.Damage;
        public SmartValue addedTileCount = new SmartValue(1);


        public override SelectionTarget GetSelectionRequirement()
        {
            // When a rune source has been set at runtime, it overrides type and count, and the
            // generic prompt is used whatever the tile type.
            if (sigilToDrawRunesFrom != null)
            {
                return new SingleCardInHandTarget()
                {
                    source = _sigil,
                    localizedPrompt = ScriptLocalization.SelectionSegments_InfuseCard.RunesGeneric
                };
            }
            else if (addedTileType == Tile.TileTypes.Damage)
            {
                // A count of exactly 1 uses the singular attack prompt. Any other count, for
                // example 3, is formatted into the plural prompt.
                if (addedTileCount == 1)
                {
                    return new SingleCardInHandTarget()
                    {
                        source = _sigil,
                        localizedPrompt = ScriptLocalization.SelectionSegments_InfuseCard.AttackRuneSingle,
                    };
                }
                else
                {
                    return new SingleCardInHandTarget()
                    {
                        source = _sigil,
                        localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_InfuseCard.AttackRuneMany,
                            addedTileCount),
                    };
                }
            }
            else
            {
                // Every tile type other than Damage reaches the shield prompts here.
                if (addedTileCount == 1)
                {
                    return new SingleCardInHandTarget()
                    {
                        source = _sigil,
                        localizedPrompt = ScriptLocalization.SelectionSegments_InfuseCard.ShieldRuneSingle,
                    };
                }
                else
                {
                    return new SingleCardInHandTarget()
                    {
                        source = _sigil,
                        localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_InfuseCard.ShieldRuneSingle,
                            addedTileCount),
                    };
                }
            }
        }

        /// <summary>
        /// Neither serializer named in these attributes saves this field, so it stays at its null
        /// default until it is assigned at runtime.
        /// </summary>
        [System.NonSerialized, ES3NonSerializable]
        public SigilDefinition sigilToDrawRunesFrom = null;

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Buffing_InfusingRune + 1;
        }
    }
}
