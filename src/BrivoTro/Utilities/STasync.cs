using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using Unity.VisualScripting;
using UnityEngine;

namespace BrivoTro.Utilities
{
    public static class STasync
    {
        public static async Task WaitUntil(Func<bool> waitUntilCritera)
        {
            // Returns at once when the condition already holds, without waiting a frame.
            if(waitUntilCritera())
            {
                return;
            }

            await UniTask.WaitUntil(waitUntilCritera);
        }

        /// <summary>
        /// Ends silently at timeout; the caller cannot tell success from timeout.
        /// </summary>
        public static IEnumerator WaitUntilTimeout(Func<bool> waitUntilCriteria, float timeoutSeconds = 5f, float checkPeriodSeconds = 0.05f)
        {
            if(waitUntilCriteria())
            {
                yield break;
            }

            float timeElapsed = 0;
            while(timeElapsed < timeoutSeconds)
            {
                if(waitUntilCriteria())
                {
                    // A short extra delay follows success before the coroutine ends.
                    yield return new WaitForSeconds(0.1f);
                    yield break;
                }

                // Each pass adds one frame's deltaTime although it waits checkPeriodSeconds, so
                // the timeout does not match real elapsed time.
                timeElapsed += Time.deltaTime;
                yield return new WaitForSeconds(checkPeriodSeconds);
            }
        }
    }
}
