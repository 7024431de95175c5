// The engine's part of two animation clips the scene's animators play, where a clip does more than report finished
// and send events on a parameter: an entry state whose clip starts when its object becomes active, and a clip's
// curve on an object's active state.
using UnityEngine;

namespace Example
{
    // The animator's entry state: its clip starts when the object becomes active, sending the events attached to the
    // animator under "Entry".
    public class EntryClip : MonoBehaviour
    {
        void OnEnable()
        {
            GetComponent<Animator>().SetTrigger("Entry");
        }
    }

    // A curve on the target's active state in the clips of the animator's bool: the target is shown while the bool
    // is set and hidden once its closing clip has played.
    public class ActiveCurve : MonoBehaviour
    {
        public Animator animator;
        public string parameter;
        public GameObject target;

        void Update()
        {
            bool shown = animator.GetBool(parameter);
            if (target.activeSelf != shown)
            {
                target.SetActive(shown);
            }
        }
    }
}
