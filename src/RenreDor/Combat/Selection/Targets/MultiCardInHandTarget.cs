/*
 * A selection target holding a pick count and the list of candidate hand cards.
 */
using RenreDor.Cards;
using System.Collections.Generic;

namespace RenreDor.Combat.Selection.Targets
{
	public class MultiCardInHandTarget : SelectionTarget
	{
		public int numberToSelect;
		public List<Card> Cards = new List<Card>();
	}
}
