// Texts the jobs show: a card that reaches the hand shows the text its effects build, in the
// language the player picked, on its face; the help popups each show their own title and body.
using System.Linq;
using System.Text.RegularExpressions;
using QFSW.QC;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Sigils.Effects;
using Tests.Support;
using Xunit;
using static RenreDor.Shared.RichText.LocalizedParamaterManager;
using Object = UnityEngine.Object;

namespace Tests.Texts
{
    [Collection(EngineCollection.Name)]
    public class CardTextTests
    {
        [Fact]
        public void ACardReachingTheHandShowsItsEffectsTextInEnglishThenInFrench()
        {
            CombatManager combat = GameHost.StartCombat();
            Card sweep = AddToHand(combat, "Persist_Sweep");
            Assert.Equal($"On Play: Deal {Damage(sweep)} damage to all enemies.", Shown(sweep));

            SwitchActiveLanguage(LanguageCode.fr);
            try
            {
                Card cull = AddToHand(combat, "Persist_Cull");
                Assert.Equal($"À la pose: Infligez {Damage(cull)} dégâts à l'ennemi qui a le moins de vie.", Shown(cull));
            }
            finally
            {
                SwitchActiveLanguage(LanguageCode.en);
            }
        }

        [Fact]
        public void AHandCardsFaceShowsTheTextItsEffectsBuild()
        {
            Card lunge = AddToHand(GameHost.StartCombat(), "Persist_Lunge");
            string face = lunge.GetComponentsInChildren<TMPro.TextMeshPro>(true).Single(t => t.name == "cardPrimaryText").text;
            Assert.Contains("On Play: Deal 6 damage and apply 2 Bleed.", Regex.Replace(face, "<[^>]+>", ""));
        }

        // The card typed into the console, as it stands in the hand once drawn.
        static Card AddToHand(CombatManager combat, string name)
        {
            int count = combat.GetPileCount(CombatPileType.InHand);
            QuantumConsoleProcessor.InvokeCommand("add card to hand " + name);
            Assert.True(GameHost.RunUntil(() => combat.GetPileCount(CombatPileType.InHand) == count + 1 && GameHost.IsIdle()), "the card did not reach the hand");
            return Object.FindObjectsOfType<Card>().Single(c => c.sigil != null && c.sigil._internalName == name);
        }

        static int Damage(Card card)
        {
            return ((AttackEffect)card.sigil.onPlayEffects.effects.Single()).GetDamagePerHit_LocOnly().baseValue;
        }

        static string Shown(Card card)
        {
            return Regex.Replace(string.Join(" ", card.GetActionSlotData_LocOnly().Select(s => s.description)), "<[^>]+>", "");
        }
    }
}
