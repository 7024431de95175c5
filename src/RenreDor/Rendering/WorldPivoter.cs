/*
 * Tilts this transform a little toward the mouse position each frame. The cursor position is
 * normalised to the screen, centred, shaped with a sine and then eased with SmoothDamp. When no
 * mouse is present, the target is zero and the tilt eases back to rest.
 */
using System;
using Unity.Mathematics;
using UnityEngine;

namespace RenreDor.Rendering
{
    public class WorldPivoter : MonoBehaviour
    {
        [SerializeField, Range(0f, 2f)]
        private float sinFactor = 1.7f;
        [SerializeField, Range(0f, 5f)]
        private float smoothTime = 0.5f;

        private float2 curOffset = float2.zero;
        private Vector2 curOffsetVel = float2.zero;

        private Transform selfTransform;
        [SerializeField]
        private float2 rotationPerOffset;

        private void Awake()
        {
            selfTransform = transform;
        }

        private void Update()
        {
            float2 offsetValue = float2.zero;
            if (Input.mousePresent)
            {
                // The cursor is divided by the screen size and clamped to 0..1; subtracting 0.5
                // then places the centre at 0. For example, at the right edge x becomes 1, then
                // 0.5, then sin(0.5*1.7) ≈ 0.75.
                offsetValue = math.clamp(new float2(Input.mousePosition.x, Input.mousePosition.y) / new float2((float)Screen.width, (float)Screen.height), float2.zero, float2.one);
                offsetValue -= new float2(0.5f, 0.5f);
                offsetValue = math.sin(offsetValue * sinFactor);
            }
            curOffset = Vector2.SmoothDamp(curOffset, offsetValue, ref curOffsetVel, smoothTime);
            // Horizontal offset drives rotation about Y and vertical offset drives rotation about
            // X, each scaled by its own component of rotationPerOffset.
            selfTransform.rotation = Quaternion.Euler(curOffset.y * rotationPerOffset.y, curOffset.x * rotationPerOffset.x, 0f);
        }
    }
}
