/*
 * Holds an amount of dust to gain, limited by default to once per combat.
 */
namespace RenreDor.Sigils.Effects {
	public class GainDustEffect : SigilEffect {
		public int quantity = 1;

		public bool onlyOncePerCombat = true;
	}
}
