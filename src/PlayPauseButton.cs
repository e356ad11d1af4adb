/*
 * Holds a Toggle, its image and the play and pause sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayPauseButton : MonoBehaviour {
    public Toggle playPauseButton;
    public Image playPauseImage;
    public Sprite playButtonSprite;
    public Sprite pauseButtonSprite;
}
