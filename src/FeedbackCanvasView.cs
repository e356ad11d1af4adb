using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FeedbackCanvasView : MonoBehaviour {

    public Text starFeedBackText;
    public Toggle[] emojiToggles;
    public GameObject[] selectedToggleIndicator;
    public string[] feedBacksValues;
    public Button sendFeedbackButton;
    public CloseButtonView backButton;
    public InputField inputFeedbackValue;
    public GameObject rateUsPopWindowObject;
    public Transform rateUsWindowTr;
    public Button rateYesButton;
    public Button rateNoButton;
    public Text rateUsContentText;

    private Sequence seq;

    private static int currentSelectedRating;
    private bool isFeedbackSuccess = false;
    private bool isRateUsClicked = false;
    private bool isShowPopUp = false;

    public delegate void OnExitFeedbackView();
    public static OnExitFeedbackView onExitFeedbackView;

    // Use this for initialization
    void OnEnable () {
        InitValue();
        setSendFeedbackButtonListener();
        setAllToggleListener();
        setBackButtonListener();
    }
	
	// Update is called once per frame
	void Update () {
        if (isFeedbackSuccess) {
            Invoke("InitValue", 0.3f);
            if (onExitFeedbackView != null)
            {
                onExitFeedbackView();
            }
            isFeedbackSuccess = false;
        }
    }

    public void InitValue()
    {
        inputFeedbackValue.text = string.Empty;
        emojiToggles[0].isOn = true;
        setFeedbackValueAccordingToEmoji();
        CancelInvoke("InitValue");
        rateUsPopWindowObject.SetActive(false);
    }

    private void setFeedbackValueAccordingToEmoji()
    {
        for (int iIndex = 0; iIndex < emojiToggles.Length; iIndex++)
        {
            if (emojiToggles[iIndex].isOn)
            {
                selectedToggleIndicator[iIndex].SetActive(emojiToggles[iIndex].isOn);
                starFeedBackText.text = feedBacksValues[iIndex];
                currentSelectedRating = (feedBacksValues.Length - iIndex);
            }
            else {
                selectedToggleIndicator[iIndex].SetActive(emojiToggles[iIndex].isOn);
            }
        }
    }

    private void setAllToggleListener() {
        foreach (Toggle toggle in emojiToggles) {
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener((value) => setFeedbackValueAccordingToEmoji());
        }
    }

    private void setSendFeedbackButtonListener() {
        sendFeedbackButton.onClick.RemoveAllListeners();
        sendFeedbackButton.onClick.AddListener(()=> SendFeedback());
    }

    private void setBackButtonListener() {
        backButton.renderCloseButtonView(onBackClicked);
    }

    public void onBackClicked(){
        Invoke("InitValue", 0.3f);

        if (onExitFeedbackView != null)
        {
            onExitFeedbackView();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void SendFeedback() {

        EffectsUpdates.BroadcastButtonClickSound();
        GAUpdates.BroadcastFeedbackGivenEvent(currentSelectedRating);
        Debug.Log("Selected Rate FeedBack :" + starFeedBackText.text + " " + currentSelectedRating);
        new UserFeedbackApi().sendUserFeedbackEvent(SocialChannel.feedback(currentSelectedRating, starFeedBackText.text, inputFeedbackValue.text), onUserFeedbackSuccess);
        BroadcastFeebackSentSnackbarMessage();
        inputFeedbackValue.text = string.Empty;
        
        if (currentSelectedRating == 5 || currentSelectedRating == 4)
        {
            isShowPopUp = true;
            onEnableRateUsWindow();
        }
        else {
            isShowPopUp = false;
        }
    }

    private void onEnableRateUsWindow()
    {
        onSetRateUsPopUpButton();
        setRateUsContentText();
        rateUsWindowTr.localScale = Vector3.one;
        rateUsWindowTr.localPosition = new Vector3(0, 0, -300);
        onRateUsPanelEntryAnim();
    }

    private void setRateUsContentText()
    {
        rateUsContentText.text = "Please let us know how we're doing\nby leaving us a review\non Playstore.";
    }

    private void onRateUsPanelEntryAnim()
    {
        rateUsPopWindowObject.SetActive(true);

        // Fire audio event
        GameplayEffectsUpdates.BroadcastPopUpWin();

        seq.Kill(false);
        seq = DOTween.Sequence();
        seq.Append(rateUsWindowTr.DOLocalMove(Vector3.zero, 0.3f).SetEase(Ease.InOutElastic));
    }

    private void onRateUsPanelExitAnim()
    {
        seq.Kill(false);
        seq = DOTween.Sequence();
        seq.Append(rateUsWindowTr.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InOutBounce)).OnComplete(onDisableRateUsWindow);
        CancelInvoke("onPanelExitAnim");
    }

    private void onSetRateUsPopUpButton()
    {
        rateYesButton.onClick.RemoveAllListeners();
        rateYesButton.onClick.AddListener(onRateYesClicked);
        rateNoButton.onClick.RemoveAllListeners();
        rateNoButton.onClick.AddListener(onRateNoClicked);
    }

    private void onRateYesClicked()
    {
        isRateUsClicked = true;
        onRateUsPanelExitAnim();
    }

    private void onRateNoClicked()
    {
        isRateUsClicked = false;
        onRateUsPanelExitAnim();
    }

    private void onDisableRateUsWindow()
    {
        if (isRateUsClicked)
        {
            DeltaDNAMAEvents.BroadcastRateUsClickedEvent();
#if UNITY_ANDROID
            Application.OpenURL("market://details?id=com.example.app");
#endif
        }
        isRateUsClicked = false;
        rateUsPopWindowObject.SetActive(false);
        onBackClicked();
    }

    public void onUserFeedbackSuccess(ChannelResponse channelResponse)
    {
        if (!isShowPopUp)
        {
            isFeedbackSuccess = true;
        }
    }

    public static void BroadcastFeebackSentSnackbarMessage()
    {

        SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
        snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
        snackbarMessageModel.data = SnackbarMessages.getBonusMessage(BonusSnackbarType.FEEDBACK_GIVEN);
        snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_GREEN;

        PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);

    }

}
