/*
 * Data holder that PlayerCharacterVisuals reads for the animator, glow materials and glow scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
    public Animator anim;
    public List<Material> glowPulseables;
    public float glowAmount = 1f;
}
