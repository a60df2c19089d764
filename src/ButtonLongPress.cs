/*
 * Raises onLongPress once a pointer has stayed down on this object for holdTime seconds. Pointer
 * down schedules OnLongPress with Invoke, and lifting or leaving the object cancels it first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ButtonLongPress : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler
{
    // Duration threshold for a press to be considered a long press.
    private float holdTime = 0.2f;

    public UnityEvent onLongPress = new UnityEvent();

    public void OnPointerDown(PointerEventData eventData)
    {
        // The string must match the private method's name; if that method is renamed, the event
        // stops firing without an error.
        Invoke("OnLongPress",holdTime);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
    }

    private void OnLongPress()
    {
         onLongPress.Invoke();
    }

}
