/*
 * Bobs this object's first child vertically on unscaled time, using one periodic segment. In
 * Start, the segment can inherit from a parent component: period and curve are copied, and offset
 * and strength are added. Each value then gets a random factor, so chunks that share settings
 * drift out of step. Awake records the child's starting position, and Update sets the child's
 * position from that base every frame.
 */
using UnityEngine;

public class DebrisChunkAnimator : MonoBehaviour
{
    [System.Serializable]
    public class RockChunkAnimationSegment
    {
        public float animationPeriod;
        public float animationOffset;
        public float animationStrength;

        public bool useAnimationCurve;
        public AnimationCurve animationCurve;

        public void InheritFrom(RockChunkAnimationSegment other)
        {
            this.animationPeriod = other.animationPeriod;
            // This object's offset and strength act as deltas added to the parent's values.
            this.animationOffset = other.animationOffset + this.animationOffset;
            this.animationStrength = other.animationStrength + this.animationStrength;
            this.animationCurve = other.animationCurve;
            this.useAnimationCurve = other.useAnimationCurve;
        }

        public void Randomize()
        {
            // Each factor is drawn separately, in the range 0.8 to 1.2. A value of zero stays
            // zero, so chunks with no offset keep the same phase.
            animationPeriod *= Random.Range(0.8f, 1.2f);
            animationOffset *= Random.Range(0.8f, 1.2f);
            animationStrength *= Random.Range(0.8f, 1.2f);
        }

        public float Evaluate()
        {
            // x is the fraction through the cycle. With period 2 and offset 0, time 3 gives
            // Repeat(3,2)=1 and x=0.5, which is the cosine trough, 0.
            var x = Mathf.Repeat(Time.unscaledTime - this.animationOffset, this.animationPeriod) / this.animationPeriod;
            if (this.useAnimationCurve && this.animationCurve != null)
                return this.animationCurve.Evaluate(x) * this.animationStrength;
            else
                return (Mathf.Cos(x * 2 * Mathf.PI) + 1) / 2 * this.animationStrength;
        }
    }

    private Vector3 initialLocalPosition;

    [SerializeField]
    private DebrisChunkAnimator inheritanceParent;

    public RockChunkAnimationSegment bobAnimation;

    private void Awake()
    {
        // The object needs at least one child. The bob moves child 0, and this object's own
        // transform stays where it is.
        this.initialLocalPosition = this.transform.GetChild(0).localPosition;
    }

    private void Start()
    {
        if (this.inheritanceParent != null)
        {
            this.bobAnimation.InheritFrom(this.inheritanceParent.bobAnimation);
        }
        // Runs after inheritance, so the variation applies to the combined values. For example, an
        // inherited period of 2 becomes something between 1.6 and 2.4.
        bobAnimation.Randomize();
    }

    private void Update()
    {
        this.transform.GetChild(0).localPosition = this.initialLocalPosition + Vector3.up * this.bobAnimation.Evaluate();
    }
}
