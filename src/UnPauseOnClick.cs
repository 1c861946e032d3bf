/*
 * On any pointer click on this object, requests a time scale change to nTimeScale via
 * EventSystemExtension.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UnPauseOnClick : MonoBehaviour, IPointerClickHandler
{
    public float nTimeScale = 1.0f;

    //Detect if a click occurs
    public void OnPointerClick(PointerEventData eventData)
    {
        EventSystemExtension.TriggerChangeTimeScale(nTimeScale);
    }
}
