// Stand-in for UnityEngine (engine animation): Animator and AnimatorStateInfo. Written from the
// project's callers; nothing animates. Parameters keep what the code sets, every state reports
// that it has finished, and the events a clip would send can be attached per parameter name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [SerializeField] Dictionary<string, List<string>> events = new Dictionary<string, List<string>>();

        [field: SerializeField] public float speed { get; set; } = 1f;

        [field: SerializeField] public bool keepAnimatorStateOnDisable { get; set; }

        // Host API: when the trigger is set (or the bool set to true), the named method is sent to
        // this animator's GameObject in the frame's Update phase, as the clip's event would be.
        public void AddAnimationEvent(string parameter, string methodName)
        {
            if (!events.TryGetValue(parameter, out List<string> list))
            {
                events[parameter] = list = new List<string>();
            }
            list.Add(methodName);
        }

        void Fire(string parameter)
        {
            if (!events.TryGetValue(parameter, out List<string> list))
            {
                return;
            }
            foreach (string method in list.ToArray())
            {
                EngineLoop.Post(() =>
                {
                    if (this != null && isActiveAndEnabled)
                    {
                        gameObject.SendMessage(method);
                    }
                }, LoopPhase.Update);
            }
        }

        T Get<T>(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is T t ? t : default;
        }

        public void SetBool(string name, bool value)
        {
            bool was = Get<bool>(name);
            parameters[name] = value;
            if (value && !was)
            {
                Fire(name);
            }
        }

        public bool GetBool(string name) => Get<bool>(name);

        public void SetFloat(string name, float value) => parameters[name] = value;

        public float GetFloat(string name) => Get<float>(name);

        public void SetInteger(string name, int value) => parameters[name] = value;

        public int GetInteger(string name) => Get<int>(name);

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Fire(name);
        }

        public void ResetTrigger(string name) => parameters.Remove(name);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();

        public bool IsInTransition(int layerIndex) => false;

        public void Rebind()
        {
            parameters.Clear();
        }

        public void Update(float deltaTime)
        {
        }
    }

    // Every state is the one asked about and has played to its end.
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) => true;

        public float normalizedTime => 1f;
    }
}
