/*
 * Holds one Button reference assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NextButton : MonoBehaviour {
    public Button nextButton ;

}
