using UnityEngine;

namespace UI.Pagination
{
    /// <summary>
    /// Joins the parts of the paged view: one page shows at a time, changed by the mouse wheel, the
    /// scrollbar and the page buttons. Pages are numbered from 1.
    /// </summary>
    public class PagedRect : MonoBehaviour
    {
        public GameObject[]        Pages;
        public Viewport            Viewport;
        public PagedRect_Scrollbar ScrollBar;
        public ScrollWheelInput    ScrollWheelInput;
        public PaginationButton[]  Buttons;

        public int CurrentPage = 1;

        private void Start()
        {
            Viewport.Initialise( this );
            ScrollWheelInput.OnScrollUp   = () => SetCurrentPage( CurrentPage - 1 );
            ScrollWheelInput.OnScrollDown = () => SetCurrentPage( CurrentPage + 1 );

            for ( int i = 0; i < Buttons.Length; i++ )
            {
                if ( Buttons[i].DontUpdate ) continue;

                int page = i + 1;
                Buttons[i].SetText( page );
                Buttons[i].Button.onClick.AddListener( () => SetCurrentPage( page ) );
            }

            SetCurrentPage( 1 );
        }

        /// <summary>
        /// Clamps the page to 1..Pages.Length, shows only that page and moves the scrollbar to
        /// match: 0 for the first page, 1 for the last.
        /// </summary>
        public void SetCurrentPage( int page )
        {
            CurrentPage = Mathf.Clamp( page, 1, Pages.Length );

            for ( int i = 0; i < Pages.Length; i++ )
            {
                Pages[i].SetActive( i == CurrentPage - 1 );
            }

            ScrollBar.value = Pages.Length > 1 ? ( CurrentPage - 1 ) / (float)( Pages.Length - 1 ) : 0;
        }

        public void ScrollBarValueChanged()
        {
            SetCurrentPage( Mathf.RoundToInt( ScrollBar.value * ( Pages.Length - 1 ) ) + 1 );
        }

        public void ViewportDimensionsChanged()
        {
            SetCurrentPage( CurrentPage );
        }
    }
}
