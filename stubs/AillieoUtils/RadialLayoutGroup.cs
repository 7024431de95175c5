// Stand-in for AillieoUtils.UI (RadialLayoutGroup): a radial layout component. Written from the
// project's callers; it keeps the values set and lays nothing out.
using UnityEngine;

namespace AillieoUtils.UI
{
    public class RadialLayoutGroup : MonoBehaviour
    {
        public float AngleDelta;
    }
}
