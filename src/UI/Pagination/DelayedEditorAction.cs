/*
 * Holds an action, the time it should run, and the MonoBehaviour it belongs to; the constructor
 * only stores these three values.
 */
using System;
using UnityEngine;

namespace UI.Pagination
{

    #region Editor Update
    internal class DelayedEditorAction
    {
        internal double TimeToExecute;
        internal Action Action;
        internal MonoBehaviour ActionTarget;

        public DelayedEditorAction(double timeToExecute, Action action, MonoBehaviour actionTarget)
        {
            TimeToExecute = timeToExecute;
            Action        = action;
            ActionTarget  = actionTarget;
        }
    }
    #endregion
}
