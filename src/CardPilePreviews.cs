/*
 * At Start, connects the three pile previews to one combat manager and gives each its pile type:
 * draw, discard and trash. Each preview then polls its own count from that manager.
 */
using RenreDor.Combat.Selection;
using Sirenix.OdinInspector;
using TMPro;
using RenreDor;
using RenreDor.Combat;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CardPilePreviews : MonoBehaviour
{
    [SerializeField] private CombatManager combatManager;
    [SerializeField] private CardPilePreview DrawPile;
    [SerializeField] private CardPilePreview DiscardPile;
    [SerializeField] private CardPilePreview TrashPile;

    private void Start()
    {
        DrawPile.Initialize(combatManager, CombatPileType.DrawPile);
        DiscardPile.Initialize(combatManager, CombatPileType.DiscardPile);
        TrashPile.Initialize(combatManager, CombatPileType.TrashPile);
    }
}
