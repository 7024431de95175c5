/*
 * Converts a combat pile into the term shown in the interface; only draw, discard and trash piles
 * have one.
 */
using RenreDor.Interface;
using RenreDor.Sigils;
using UnityEngine;

namespace RenreDor.Combat
{
    public static class Helpers
    {
        public static DefinedTerm CombatPileTypeToDefinedTerm(CombatPileType pileType)
        {
            switch (pileType)
            {
                case CombatPileType.DrawPile:
                    return new DefinedTerm(DefinedTerm.Term.DrawPile);
                case CombatPileType.DiscardPile:
                    return new DefinedTerm(DefinedTerm.Term.DiscardPile);
                case CombatPileType.TrashPile:
                    return new DefinedTerm(DefinedTerm.Term.TrashPile);
            }

            // Any other pile falls through to the None term.
            return new DefinedTerm(DefinedTerm.Term.None);
        }
    }
}
