/*
 * Positions and scales this transform between two reference transforms according to the screen
 * aspect ratio. It recomputes at start and whenever the screen's pixel size changes.
 */
using Unity.Mathematics;
using UnityEngine;

public class PlayerVisualsAspectRatioHelper : MonoBehaviour
{
    public Transform goal_16_9;
    public Transform goal_16_10;

    private int2 lastScreenPixels;

    private void Start()
    {
        SetByRatio();
    }

    public void Update()
    {
        var nextPixels = new int2(Screen.width, Screen.height);

        if (lastScreenPixels.Equals(nextPixels) == false)
        {
            lastScreenPixels = nextPixels;
            SetByRatio();
        }
    }

    public void SetByRatio()
    {
        var currentRatio = (float)Screen.width / (float)Screen.height;
        
        // Intermediate cases between these values will be on a lerp
        const float aspectRatioFor16to9 = 1.7777778f;
        const float aspectRatioFor16to10 = 1.6f;
        // InverseLerp clamps its result. 16:9 gives 0 and 16:10 gives 1, while a ratio of about
        // 1.689 gives roughly 0.5. Screens wider than 16:9 stay at 0, and screens narrower than
        // 16:10 stay at 1.
        var inverseLerp = Mathf.InverseLerp(aspectRatioFor16to9, aspectRatioFor16to10, currentRatio);
        
        transform.localPosition = math.lerp(goal_16_9.localPosition, goal_16_10.localPosition, inverseLerp);
        transform.localScale = math.lerp(goal_16_9.localScale, goal_16_10.localScale, inverseLerp);
    }
}
