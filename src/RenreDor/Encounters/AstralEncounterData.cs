/*
 * Holds the dialog set that an astral encounter shows the player.
 */
using RenreDor.Encounters.Dialog;

namespace RenreDor.Encounters
{
    public class AstralEncounterData : EncounterData
    {
        public DialogSet dialogSet = new();
    }
}
