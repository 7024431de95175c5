using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Cysharp.Threading.Tasks;
using System.Linq;
using System;
using BrivoTro.Utilities;

public class TriangleMeter : MonoBehaviour
{
    [SerializeField] Image meterImage;
    [SerializeField] ProgressBarTriangleContainer trianglePrefab;
    [SerializeField] GameObject triangleLayoutContainer;

    float maxValue = 1f;
    float currentValue;

    int triangleWidth = 3;
    float targetValue;
    float animationTargetValue;

    float barVelocity;

    List<ProgressBarTriangleContainer> triangles = new ();

    bool animating = false;

    const float METER_IMAGE_BASE_WIDTH = 82.4f;
    const float METER_IMAGE_EXTRA_TRIANGLE_WIDTH = 15.8f;
    const float METER_IMAGE_BASE_HEIGHT = 51.4f;

    private void Start()
    {
        
    }

    /// <param name="maxValue">The max value of the bar.</param>
    /// <param name="currentValue">The current value of the bar.</param>
    /// <param name="triangleWidth">The number of triangles in a line.</param>
    public void Initialize(int maxValue, int currentValue, int triangleWidth)
    {
        this.maxValue = maxValue;
        this.currentValue = currentValue;
        this.triangleWidth = triangleWidth;
        this.targetValue = currentValue;
        this.animationTargetValue = currentValue;
        SetInitialImageWidth();
    }

    void CleanUpTriangles()
    {
        foreach(var triangle in triangles)
        {
            Destroy(triangle.gameObject);
        }
        triangles = new ();
    }

    /// <summary>
    /// Set the initial width of the meter sprite (82.4 + 15.8*(width-3))
    /// </summary>
    void SetInitialImageWidth()
    {
        CleanUpTriangles();

        // Example: for a width of 5 triangles the meter is 82.4 + 2 × 15.8 = 114 units wide.
        float meterWidth = METER_IMAGE_BASE_WIDTH + ((triangleWidth - 3) * METER_IMAGE_EXTRA_TRIANGLE_WIDTH);
        meterImage.transform.AsRect().sizeDelta = new Vector2(meterWidth, METER_IMAGE_BASE_HEIGHT);
        // Instantiate the correct number of triangles
        for(int i = 0; i < triangleWidth; i++)
        {
            ProgressBarTriangleContainer newTriangle = Instantiate(trianglePrefab, triangleLayoutContainer.transform);
            // Rotate every other one to get triangle formations
            if(i % 2 != 0)
            {
                newTriangle.transform.Rotate(new Vector3(0, 0, 180));
            }
            triangles.Add(newTriangle);
        }
    }

    int SetFullness(float fullness)
    {
        // Example: with 3 triangles and fullness 0.5, one triangle is full and the second is 0.5
        // full.
        float widthForEachTriangle = 1f / triangleWidth;
        int fullTriangles = (int)(fullness / widthForEachTriangle);
        float fullnessForEachTriangle = fullness / widthForEachTriangle % 1f;
        for(int i = 0; i < triangles.Count; i++)
        {
            if(i < fullTriangles)
            {
                triangles[i].SetFullness(1f);
            }
            else if(i == fullTriangles)
            {
                triangles[i].SetFullness(fullnessForEachTriangle);
            }
            else
            {
                triangles[i].SetFullness(0);
            }
        }
        return fullTriangles;
    }

    int FullTriangleCount()
    {
        float fullness = currentValue / maxValue;
        // Values past max are clamped so the full count never exceeds the triangle count.
        if(fullness > 1f)
        {
            // We are in an overfull state, represent this with 1f
            fullness = 1f;
        }

        float widthForEachTriangle = 1f / triangleWidth;
        return (int)(fullness / widthForEachTriangle);
    }

    private void Update()
    {
        int originalFullTriangleCount = FullTriangleCount();

        // SmoothDamp time allows for exponentially slower animation
        // Add a linear interpolation between the start and end, if we're close to the target,
        // just hit the number directly instead of smoothing, to allow the animation to end sometime.
        currentValue = Mathf.SmoothDamp(currentValue, animationTargetValue,
            ref barVelocity, 1, 600, Time.unscaledDeltaTime);
        currentValue = Mathf.MoveTowards(currentValue, animationTargetValue, Time.unscaledDeltaTime * (0.05f * maxValue));

        // High precision close-enough value
        float errorValue = 0.001f;
        // Passing the target counts as arrival too, since animationTargetValue can lie beyond
        // targetValue.
        if (Mathf.Abs(currentValue - targetValue) <= errorValue * maxValue || currentValue > targetValue)
        {
            if(animating)
            {
                animating = false;
                // The last triangle pops only when the finished target is the max, that is a
                // level-up.
                if(Mathf.Abs(targetValue - maxValue) <= errorValue * maxValue
                    && triangles.Count > 0)
                {
                    // We have reached the end
                    // This means we hit level up
                    triangles.Last().Pop();
                }
            }

            currentValue = targetValue;
            barVelocity = 0;
            // Recounting after the snap keeps a small drop onto the target from popping a
            // triangle.
            originalFullTriangleCount = FullTriangleCount(); // Don't pop the triangle if we got close by falling a tiny amount
        }

        int newFullTriangleCount = FullTriangleCount();
        if(newFullTriangleCount > originalFullTriangleCount)
        {
            // Guards against popping a triangle index that does not exist.
            if(newFullTriangleCount-1 < triangles.Count)
            {
                triangles[newFullTriangleCount-1].Pop();
            }
        }

        SetFullness(currentValue / maxValue);
    }

    public void SetTargetValue(float value, float animationTargetValue = -1f)
    {
        this.animating = true;
        this.targetValue = value;
        // A negative animationTargetValue means animate straight to value.
        this.animationTargetValue = animationTargetValue < 0 ? value : animationTargetValue;
    }

    public async UniTask SetTargetValueAsync(float value, float animationTargetValue = -1f)
    {
        SetTargetValue(value, animationTargetValue);
        await STasync.WaitUntil(() => !animating);
    }

    /// <summary>
    /// Fills to max; the animation target can be set past max so the bar keeps moving until it gets
    /// there.
    /// </summary>
    public async UniTask SetMaxValueAsync(float animationTargetValue = -1f)
    {
        await SetTargetValueAsync(maxValue, animationTargetValue);
    }
}
