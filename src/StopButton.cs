/*
 * Holds one Button reference assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StopButton : MonoBehaviour {
    public Button stopButton ;
}
