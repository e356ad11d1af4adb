/*
 * Inspector references for a music panel: its button, its player and whether it sits in settings
 * or gameplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomMusicPanelView : MonoBehaviour {
    public enum CustomMusicPlayerType {
        SETTINGS,
        GAMEPLAY
    }
    public CustomMusicPlayerType customMusicPlayerType;
    public Button panelButton;
    public CustomMusicPlayer customMusicPlayer;
}
