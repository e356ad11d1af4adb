/*
 * Component holding a private reference to a music panel view.
 */
using UnityEngine;

public class CustomMusicView : MonoBehaviour {
    CustomMusicPanelView customMusicPanelView;
}
