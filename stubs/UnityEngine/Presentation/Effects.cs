// Stand-in for the engine's sorting, VFX Graph, 2D SpriteShape and TextCore pieces the project calls:
// SortingLayer, SortingGroup, VisualEffect, SpriteShape/SpriteShapeController/Spline, FaceInfo.
// Written from the project's callers; draws nothing, each keeps the state the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct SortingLayer
    {
        public int id { get; private set; }

        // The default layer and one above it.
        public static SortingLayer[] layers { get; } = { new SortingLayer { id = 0 }, new SortingLayer { id = 1 } };
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        [field: SerializeField] public int sortingOrder { get; set; }

        [field: SerializeField] public int sortingLayerID { get; set; }
    }
}

namespace UnityEngine.VFX
{
    public class VisualEffect : Behaviour
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void Reinit()
        {
        }

        public void SetBool(string name, bool b)
        {
        }
    }
}

namespace UnityEngine.U2D
{
    public enum ShapeTangentMode
    {
        Linear,
        Continuous,
        Broken
    }

    public class SpriteShape : ScriptableObject
    {
    }

    public class SpriteShapeRenderer : Renderer
    {
    }

    // The control points of a shape's outline, as the code sets them.
    public class Spline
    {
        [SerializeField] List<Vector3> positions = new List<Vector3>();
        [SerializeField] List<Vector3> leftTangents = new List<Vector3>();
        [SerializeField] List<Vector3> rightTangents = new List<Vector3>();
        [SerializeField] List<ShapeTangentMode> modes = new List<ShapeTangentMode>();

        public void Clear()
        {
            positions.Clear();
            leftTangents.Clear();
            rightTangents.Clear();
            modes.Clear();
        }

        public void InsertPointAt(int index, Vector3 point)
        {
            positions.Insert(index, point);
            leftTangents.Insert(index, Vector3.zero);
            rightTangents.Insert(index, Vector3.zero);
            modes.Insert(index, ShapeTangentMode.Linear);
        }

        public void SetTangentMode(int index, ShapeTangentMode mode) => modes[index] = mode;

        public void SetLeftTangent(int index, Vector3 tangent) => leftTangents[index] = tangent;

        public void SetRightTangent(int index, Vector3 tangent) => rightTangents[index] = tangent;
    }

    public class SpriteShapeController : MonoBehaviour
    {
        [field: SerializeField] public SpriteShape spriteShape { get; set; }

        [field: SerializeField] public Spline spline { get; private set; } = new Spline();

        public void RefreshSpriteShape()
        {
        }
    }
}

namespace UnityEngine.TextCore
{
    // Font metrics, only carried from one font asset to another.
    public struct FaceInfo
    {
    }
}
