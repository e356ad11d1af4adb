/*
 * Holds a Toggle, its image and the mute and unmute sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
    public Toggle soundToggleButton;
    public Image soundToggleImage;
    public Sprite muteImage;
    public Sprite unMuteImage;
   
}
