/*
 * Splits drags on a ScrollRect by axis. A drag that starts mostly across the ScrollRect's scroll
 * axis disables the ScrollRect until the drag ends. On release, -1, 0 or 1 for the swipe direction
 * goes to the callback given to SetEvent, if one is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class MultiScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler {	
	public ScrollRect scrollRect;

	bool scrollOther;
	bool scrollOtherHorizontally;

	float position;

	UnityAction< int > m_actionMoveValue;

	void Awake() {
		// A vertical ScrollRect gives away horizontal drags, and any other gives away vertical
		// ones; scrollRect must be assigned before Awake runs.
		scrollOtherHorizontally = scrollRect.vertical;	
	}

	public void SetEvent( UnityAction< int > actionMoveValue ) {
		m_actionMoveValue = actionMoveValue;
	}

	public void OnBeginDrag( PointerEventData eventData ) {
		
		float x = Mathf.Abs( eventData.position.x - eventData.pressPosition.x );
		float y = Mathf.Abs( eventData.position.y - eventData.pressPosition.y );
						
		if (scrollOtherHorizontally) {
			// The comparison is strict, so a drag exactly as far along y as along x stays with the
			// ScrollRect.
			if (x > y) {
				scrollOther = true;
				scrollRect.enabled = false;
				// This is the coordinate where the drag started, not where it was pressed. For
				// example, 100 here and 40 at release give a distance of 60 and a report of -1.
				position = eventData.position.x;
			}

		} else {
			if (y > x) {
				scrollOther = true;
				scrollRect.enabled = false;
				position = eventData.position.y;
			}
		}
	}

	public void OnEndDrag( PointerEventData eventData ) {
	
		if( scrollOther ) {
			scrollOther = false;
			scrollRect.enabled = true;

			if( m_actionMoveValue != null ) {
				// Positive distance means the finger moved left (down, for a vertical swipe); within
				// 2 units either way the swipe reports 0.
				float distance = position - (scrollOtherHorizontally ? eventData.position.x : eventData.position.y);
				int moveValue = 0;

				if (distance > 2) {
					moveValue = -1;
				} else if( distance < -2 ) {
					moveValue = 1;
				}

				m_actionMoveValue.Invoke( moveValue );
			}
		}
	}

	public void OnDrag( PointerEventData eventData ) {
		if (scrollOther) {

		}				
	}
}
