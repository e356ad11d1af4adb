/*
 * Shows or hides its own GameObject according to the flag it is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChairCurrentView : MonoBehaviour
{
    public void RenderChairCurrentView(bool value)
    {
        gameObject.SetActive(value);
    }
}
