/*
 * Forwards each OnAnimationEnd call, after logging it, to the evtAnimationEnd callback when one is
 * set.
 */
using System;
using UnityEngine;

namespace Assets
{
    public class AnimationController : MonoBehaviour
    {
        public Action evtAnimationEnd;

        public void OnAnimationEnd()
        {
            Debug.Log("ON ANIMATION END@!!!!!!!!!!!!!");

            if (evtAnimationEnd != null)
                evtAnimationEnd();
        }
    }
}
