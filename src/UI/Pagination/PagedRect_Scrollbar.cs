/*
 * A Scrollbar that notifies its PagedRect after each drag, pointer down and pointer up, in the
 * editor as well. Each override calls the base first so the scrollbar's new value is set before
 * PagedRect is told.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI.Pagination
{
    [ExecuteInEditMode]
    public class PagedRect_Scrollbar : Scrollbar
    {
        public PagedRect pagedRect;

        public override void OnDrag( PointerEventData eventData )
        {
            base.OnDrag( eventData );
            pagedRect.ScrollBarValueChanged();
        }

        public override void OnPointerDown( PointerEventData eventData )
        {
            base.OnPointerDown( eventData );
            pagedRect.ScrollBarValueChanged();
        }

        public override void OnPointerUp( PointerEventData eventData )
        {
            base.OnPointerUp( eventData );
            pagedRect.ScrollBarValueChanged();
        }
    }
}
