/*
 * Base for components that adapt a Card to one context. Initialize and Cleanup are required, and
 * the other hooks default to doing nothing.
 */
using UnityEngine;

namespace RenreDor.Cards
{
    public abstract class CardSupport : MonoBehaviour
    {
        public abstract void Initialize();
        public abstract void Cleanup();

        public virtual void OnUpdated()
        {

        }

        public virtual void OnExhausted()
        {

        }

        public virtual void OnUpgraded()
        {

        }
        
        public virtual void OnCreate()
        {

        }
    }
}
