/*
 * Two waiting helpers. One is an awaitable that completes once a condition holds, polling each
 * frame through UniTask. The other is a coroutine that polls at a fixed period and gives up after
 * a timeout.
 */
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
            // Checked once up front, so an already-true condition completes without scheduling a
            // UniTask wait.
            if(waitUntilCritera())
            {
                return;
            }

            await UniTask.WaitUntil(waitUntilCritera);
        }

        /// <summary>
        /// Ends the same way whether the condition was met or the timeout ran out, so callers must
        /// test the condition again afterwards. The defaults of 5 s and 0.05 s allow about 100
        /// checks.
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
                    // A met condition still holds the caller for a further 0.1 s before the
                    // coroutine ends.
                    yield return new WaitForSeconds(0.1f);
                    yield break;
                }

                // Each pass adds the time actually spent waiting for checkPeriodSeconds, so
                // the timeout matches elapsed game time.
                float waitStart = Time.time;
                yield return new WaitForSeconds(checkPeriodSeconds);
                timeElapsed += Time.time - waitStart;
            }
        }
    }
}
