/*
 * Binds the sit-here button to a click handler for the given sub room and chair, replacing any
 * earlier handler so repeated calls leave only one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SitHereListener : MonoBehaviour
{
    [SerializeField] public Button sitHereButton;

    public void setListener(string subRoomId, int chairIndex)
    {
        sitHereButton.onClick.RemoveAllListeners();
        sitHereButton.onClick.AddListener(() => onSitHereClicked(subRoomId, chairIndex));
    }

    private void onSitHereClicked(string subRoomId, int chairIndex)
    {
    }
}
