/*
 * DelayedCall runs an action after delay seconds as a coroutine on actionTarget, so the call is
 * lost if that object is deactivated or destroyed first.
 */
using System;
using UnityEngine;
using System.Collections;

namespace UI.Pagination
{
    
    public static class PagedRectTimer
    {
        #region Editor Update

        private static void EditorUpdate()
        {

        }

        #endregion
        
        
        public static void DelayedCall( float delay, Action action, MonoBehaviour actionTarget )
        {
            // Outside play mode, and for an inactive target, the action is dropped rather than
            // queued.
            if ( !Application.isPlaying )
            {
                return;
            }
            if ( !actionTarget.gameObject.activeInHierarchy )
                return;
            
            actionTarget.StartCoroutine( _DelayedCall( delay, action ) );
        }
        

        static IEnumerator _DelayedCall( float delay, Action action )
        {
            yield return new WaitForSeconds( delay );
            action();
        }
    }
}
