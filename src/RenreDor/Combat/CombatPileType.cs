/*
 * Lists where a card can be during combat; the default value is None.
 */
namespace RenreDor.Combat
{
    public enum CombatPileType
    {
        None,
        InHand,
        PlayArea,
        DiscardPile,
        DrawPile,
        TrashPile,
        OnBoard,
        Obliterated,
    }
}
