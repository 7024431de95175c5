/*
 * Relays a call to Input into the output UnityEvent, so one inspector-wired trigger can reach
 * every listener that output holds.
 */
using UnityEngine;
using UnityEngine.Events;

namespace BrivoTro.Utilities
{
    public class EventForwarder : MonoBehaviour
    {
        public void Input()
        {
            output.Invoke();
        }

        public UnityEvent output = new UnityEvent();
    }
}
