/*
 * Shows or hides its own game object from an event's type; any other type leaves the object
 * unchanged.
 */
using UnityEngine;

public class ProgressLoadingPanelView : MonoBehaviour
{
    public void renderProgressLoadingEvent(ProgressLoadingEvent progressLoadingEvent)
    {
        switch (progressLoadingEvent.type)
        {
            case ProgressLoadingEventType.HIDE:
                gameObject.SetActive(false);
                break;
            case ProgressLoadingEventType.SHOW:
                gameObject.SetActive(true);
                break;
        }
    }
}
