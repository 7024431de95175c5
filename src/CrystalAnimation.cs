/*
 * Bobs this object up and down and pulses the tint of its SpriteRenderer. Each effect comes from a
 * periodic segment evaluated on unscaled time, so both keep moving while the time scale is zero.
 * In Start, an optional parent component gives both segments its period and curve, and its offset
 * and strength are added to this object's own values. Awake records the starting local position,
 * so Update sets the bob offset each frame instead of adding to it.
 */
using UnityEngine;

public class CrystalAnimation : MonoBehaviour
{
    [System.Serializable]
    public class CrystalAnimationSegment
    {
        public float animationPeriod;
        public float animationOffset;
        public float animationStrength;

        public bool useAnimationCurve;
        public AnimationCurve animationCurve;

        /// <summary>
        /// Period and curve are copied from the parent, while offset and strength are added
        /// together. This object's own offset and strength therefore act as deltas on top of the
        /// parent's values.
        /// </summary>
        public void InheritFrom(CrystalAnimationSegment other)
        {
            this.animationPeriod = other.animationPeriod;
            this.animationOffset = other.animationOffset + this.animationOffset;
            this.animationStrength = other.animationStrength + this.animationStrength;
            this.animationCurve = other.animationCurve;
            this.useAnimationCurve = other.useAnimationCurve;
        }

        public float Evaluate()
        {
            // x is the fraction of the current cycle, in [0,1). For example, time 7, offset 1 and
            // period 4 give Repeat(6,4)=2 and x=0.5, so the cosine branch returns (cos π+1)/2 = 0
            // times strength. The cosine form gives full strength at the start and end of each
            // cycle.
            var x = Mathf.Repeat(Time.unscaledTime - this.animationOffset, this.animationPeriod) / this.animationPeriod;
            if (this.useAnimationCurve && this.animationCurve != null)
                return this.animationCurve.Evaluate(x) * this.animationStrength;
            else
                return (Mathf.Cos(x * 2 * Mathf.PI) + 1) / 2 * this.animationStrength;
        }
    }

    private Vector3 initialLocalPosition;

    [SerializeField]
    private CrystalAnimation inheritanceParent;

    public CrystalAnimationSegment bobAnimation;

    public CrystalAnimationSegment glowAnimation;
    private SpriteRenderer glowSprite;

    private void Awake()
    {
        // Stored once so that Update can rebuild the position from a fixed base.
        this.initialLocalPosition = this.transform.localPosition;
    }

    private void Start()
    {
        if (this.inheritanceParent != null)
        {
            this.bobAnimation.InheritFrom(this.inheritanceParent.bobAnimation);
            this.glowAnimation.InheritFrom(this.inheritanceParent.glowAnimation);
        }

        this.glowSprite = this.GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        this.transform.localPosition = this.initialLocalPosition + Vector3.up * this.bobAnimation.Evaluate();
        if (this.glowSprite != null)
        {
            // A glow value of 0 leaves the sprite white. As the value approaches 1, every color
            // channel, alpha included, scales toward zero.
            this.glowSprite.color = Color.white * (1 - this.glowAnimation.Evaluate());
        }
    }
}
