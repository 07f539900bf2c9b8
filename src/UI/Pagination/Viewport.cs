/*
 * Forwards RectTransform size changes to the PagedRect passed to Initialise, in the editor as
 * well; changes before Initialise are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Pagination
{
    [ExecuteInEditMode]
    public class Viewport : MonoBehaviour
    {
        private PagedRect _pagedRect;

        public void Initialise( PagedRect pagedRect )
        {
            _pagedRect = pagedRect;
        }

        private void OnRectTransformDimensionsChange()
        {
            if ( _pagedRect == null )
            {
                return;
            }

            _pagedRect.ViewportDimensionsChanged();
        }
    }
}
