/*
 * Lists every bond configured for one entourage config id as a scrolling grid of
 * EntourageFetterItem rows. The grid is redrawn whenever the bound entourage raises OnStateUpdata.
 * UpdataInfo moves the subscription from the previous entourage to the new one and refreshes, and
 * HandEvent drops the subscription on unbind.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntourageFettersWnd : SubWnd {
    public UIScrollView view;
    public UIGrid itemFather;
    EntourageInfo curInfo;
    /// <summary>
    /// Rows are keyed by list position 0..n-1, created on demand and reused across refreshes.
    /// </summary>
    private Dictionary<int, EntourageFetterItem> allItems = new Dictionary<int, EntourageFetterItem>();
    void Awake() {

    }

    protected override void OnOpen() {
        base.OnOpen();

    }

    protected override void OnClose() {
        base.OnClose();
    }

    protected override void HandEvent( bool _bind ) {
        base.HandEvent( _bind );
        if ( _bind ) {
        } else {
            if ( curInfo != null )
                curInfo.OnStateUpdata -= Refresh;
        }
    }

    void OnDisable() {
    }


    public void UpdataInfo( EntourageInfo _info ) {
        // A null argument is only logged, and the current binding is kept.
        if ( _info != null ) {
            if ( curInfo != null )
                curInfo.OnStateUpdata -= Refresh;
            curInfo = _info;
            curInfo.OnStateUpdata += Refresh;
            Refresh();
        }
        else {
            Debug.Log( "EntourageFettersWnd:  _info 为空" );
        }
    }

    void Refresh() {
        // Every cached row is hidden first so a shorter list leaves no stale rows. For example,
        // with 5 cached rows and a 3-entry list, rows 3 and 4 end up hidden.
        for ( int i = 0; i < allItems.Count; i++ ) {
            if ( allItems[i] != null )
                allItems[i].gameObject.SetActive( false );
        }
        List<FiliationRef> _list = ConfigMng.Instance.GetFiliationListRef( curInfo.ConfigID );
        for ( int i = 0; i < _list.Count; i++ ) {
            if ( !allItems.ContainsKey( i ) ) {
                EntourageFetterItem _item = EntourageFetterItem.CreateNew( itemFather.transform );
                _item.SetData( _list[i], curInfo );
                allItems[i] = _item;
            }
            else {
                allItems[i].SetData( _list[i], curInfo );
            }
            allItems[i].gameObject.SetActive( true );
        }
        // The grid lays out its active children, then the scroll view returns to its start.
        if ( itemFather != null ) {
            itemFather.Reposition();
        }
        if ( view != null ) {
            view.ResetPosition();
        }


    }
}
