/*
 * Inspector references for a music player UI: transport and sound buttons, track title, album and
 * artwork, a close button, progress and time texts, and a fallback artwork sprite.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CustomMusicPlayer : MonoBehaviour {
    public PlayPauseButton playPauseButton;
    public PreviousButton previousButton;
    public NextButton nextButton ;
    public StopButton stopButton;
    public SelectMusicButton selectMusicButton;
    public SoundButton soundToggleButton;
    public Text trackTitleText;
    public Text trackAlbumTitleText;
    public Image trackArtworkImage;
    public Image trackArtworkBGImage;
    public Button closeButton;
    public Slider trackProgress;
    public Text currentTrackTimeText;
    public Text trackDurationText;
    public Sprite defaultSprite;
}
