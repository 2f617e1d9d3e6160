/*
 * Takes drags away from the ScrollRect on the same GameObject when they begin mostly across its
 * scroll axis. The ScrollRect is switched off until release, and the callback from SetEvent then
 * receives -1, 0 or 1 for the direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class ScrollConflict : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler {	
	ScrollRect _myScrollRect;

	bool scrollOther;
	bool scrollOtherHorizontally;

	float position;

	UnityAction< int > m_actionMoveValue;

	void Awake() {
		// A ScrollRect must be on this GameObject. Its vertical flag decides that horizontal drags
		// are taken over; otherwise vertical ones are.
		_myScrollRect = GetComponent<ScrollRect>();
		scrollOtherHorizontally = _myScrollRect.vertical;	
	}

	public void SetEvent( UnityAction< int > actionMoveValue ) {
		m_actionMoveValue = actionMoveValue;
	}

	public void OnBeginDrag( PointerEventData eventData ) {
		
		float x = Mathf.Abs( eventData.position.x - eventData.pressPosition.x );
		float y = Mathf.Abs( eventData.position.y - eventData.pressPosition.y );
						
		if (scrollOtherHorizontally) {
			if (x > y) {
				scrollOther = true;
				_myScrollRect.enabled = false;
				position = eventData.position.x;
			}

		} else {
			// A drag as far along one axis as the other stays with the ScrollRect.
			if (y > x) {
				scrollOther = true;
				_myScrollRect.enabled = false;
				position = eventData.position.y;
			}
		}
	}

	public void OnEndDrag( PointerEventData eventData ) {
	
		if( scrollOther ) {
			scrollOther = false;
			// The ScrollRect is re-enabled whether or not a callback is set. For example, a
			// vertical swipe from y 300 to y 360 gives a distance of -60 and reports 1.
			_myScrollRect.enabled = true;

			if( m_actionMoveValue != null ) {
				// Leftward (downward) movement over 2 units reports -1, rightward (upward) over 2
				// reports 1, else 0.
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
