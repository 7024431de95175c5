/*
 * Declares a sigil effect type that adds no members beyond SigilEffect.
 */
using UnityEngine;
using RenreDor.Combat;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
	public class BurnEffect : SigilEffect
	{



	}

}
