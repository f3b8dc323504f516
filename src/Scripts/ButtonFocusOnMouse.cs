/*
 * Lets mouse hover drive EventSystem selection, so hovering a UI element selects it the way
 * keyboard or controller navigation would. Leaving it puts back the object selected on the last
 * hover.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonFocusOnMouse : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerMoveHandler, IEventSystemHandler
{
    EventSystem eventSystem;
    private GameObject lastSelected;

    void Start()
    {
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        eventSystem.SetSelectedGameObject(eventData.pointerEnter);
        lastSelected = eventSystem.currentSelectedGameObject;
    }

    public void OnPointerMove(PointerEventData eventData)
    {
        OnPointerEnter(eventData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // This makes sure the old selection stays when you mouse / controller seting changes
        eventSystem.SetSelectedGameObject(lastSelected);
    }
}
