/*
 * Selection target that holds a single chosen Card.
 */
using RenreDor.Cards;

namespace RenreDor.Combat.Selection.Targets
{
    public class SingleCardInHandTarget : SelectionTarget
    {
        public Card Card;
    }
}
