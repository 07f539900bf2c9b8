/*
 * Turns mouse-wheel movement into OnScrollUp or OnScrollDown callbacks, at most one per UpdateRate
 * seconds.
 */
using System;
using UnityEngine;

namespace UI.Pagination
{
    public class ScrollWheelInput : MonoBehaviour
    {
        public float  UpdateRate = 0.125f;
        public Action OnScrollUp;
        public Action OnScrollDown;

        private float lastUpdated;
        
        private void Update()
        {
            lastUpdated += Time.deltaTime;
            float axis = Input.GetAxis( "Mouse ScrollWheel" );

            // lastUpdated keeps growing while the wheel is idle, so the first notch after a pause
            // fires at once; at 60 fps, the default 0.125 s allows about one call every 8 frames.
            if ( axis != 0 && lastUpdated >= UpdateRate )
            {
                // A negative axis value invokes OnScrollUp, and a positive one invokes
                // OnScrollDown.
                if ( axis < 0 )
                {
                    if ( OnScrollUp != null)
                    {
                        OnScrollUp();
                    }
                }
                else
                {
                    if ( OnScrollDown != null)
                    {
                        OnScrollDown();
                    }
                }
                
                lastUpdated = 0;
            }
        }
    }
}
