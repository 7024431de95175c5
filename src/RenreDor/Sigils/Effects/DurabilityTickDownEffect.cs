/*
 * Sorts durability tick-down by a fixed priority of -20.
 */
namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DurabilityTickDownEffect : SigilEffect {
		public override int GetPriorityOrder() {
			return -20;
		}
	}
}
