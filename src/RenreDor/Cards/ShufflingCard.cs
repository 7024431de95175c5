/*
 * Pooled visual card for shuffle animations. InitalizeFromPool resets its motion and shows the
 * body. OnImpactedPile hides it and queues it back into SelectionManager's shufflingCardPool.
 */
using RenreDor.Combat.Selection;
using UnityEngine;

namespace RenreDor.Cards
{
    public class ShufflingCard : MonoBehaviour
    {
        [SerializeField]
        GameObject body;

        [System.NonSerialized]
        public Vector3 refScaleVel;

        [System.NonSerialized]
        public Vector3 refPosVal;

        public void OnImpactedPile()
        {
            ReturnToPool();
        }

        void ReturnToPool()
        {
            body.SetActive(false);
            SelectionManager.Instance.shufflingCardPool.Enqueue(this);
        }

        public void InitalizeFromPool()
        {
            refScaleVel = Vector3.zero;
            // Gives x between -60 and -50, y between 40 and 60, and z 0.
            refPosVal = new Vector3(-UnityEngine.Random.Range(1f, 1.2f), UnityEngine.Random.Range(0.8f, 1.2f), 0) * 50;
            body.SetActive(true);
        }
    }
}
