/*
 * Alias-editing panel. Rendering shows the canvas group, wires the input field and preloads the
 * stored alias. Every keystroke turns the label red while the text is under two characters. Ending
 * the edit sends a profile update and hides the panel at once, leaving the result to the parent
 * panel's callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateAliasNameView : MonoBehaviour {

  public InputField aliasNameInputfield;
  public Text aliasNameText;
  public CanvasGroup canvasGroup;

  public void renderUpadateAliasView (UpdateUserProfilePanelView updateUserProfilePanelView) {
    onSetCanvasGroup (true);

    addInputfieldListeners (updateUserProfilePanelView);

    UserProfile profile = MainUpdates.instance.mainModel.userProfile;

    RenderInputfieldView (aliasNameInputfield, profile.alias, false);
    aliasNameInputfield.ActivateInputField ();
    aliasNameText.color = Color.white;
  }

  private void addInputfieldListeners (UpdateUserProfilePanelView updateUserProfilePanelView) {
    // Listeners are cleared before adding so that rendering the view again does not stack
    // duplicate handlers.
    aliasNameInputfield.onValueChanged.RemoveAllListeners ();
    aliasNameInputfield.onValueChanged.AddListener (
      (value) => {
        onCheckAliasNameRestrictions ();
      }
    );

    aliasNameInputfield.onEndEdit.RemoveAllListeners ();
    aliasNameInputfield.onEndEdit.AddListener (
      (value) => {
        onUpdateAliasName (updateUserProfilePanelView);
      }
    );
  }

  private void onCheckAliasNameRestrictions () {
    if (aliasNameInputfield.text.Length < 2) {
      aliasNameText.color = Color.red;
    } else {
      aliasNameText.color = Color.white;
    }
  }

  private string updateAliasName (UserProfile profile) {
    string newAliasName = null;
    // With text "A" (length 1) the stored alias is sent unchanged; with "Al" the new text is sent.
    if (aliasNameInputfield.text.Length < 2) {
      newAliasName = profile.alias;
    } else {
      newAliasName = aliasNameInputfield.text;
    }
    return newAliasName;
  }

  private void onUpdateAliasName (UpdateUserProfilePanelView updateUserProfilePanelView) {
    UserProfile profile = MainUpdates.instance.mainModel.userProfile;

    // Only the alias can change here; the stored picture URL is passed through as it is.
    ClientChannelEvent clientChannelEvent = UserProfileChannel.updateProfile (updateAliasName (profile), null, profile.profilePictureURL);

    ProgressLoadingUpdates.BroadcastShowMessage ();

    new UpdateUserProfileApi ().updateUserProfile (clientChannelEvent,
      Success:
      updateUserProfilePanelView.onSuccess,
      Error:
      updateUserProfilePanelView.onError,
      Timeout:
      updateUserProfilePanelView.onTimeout);

    // The panel is hidden right after the request is started, before any response arrives.
    onSetCanvasGroup (false);

    updateUserProfilePanelView.onDisablePanelView ();
  }

  public void onSetCanvasGroup (bool isState) {
    // Convert.ToSingle maps true to 1 and false to 0, so the group is either fully opaque and
    // clickable or fully transparent and click-through.
    canvasGroup.alpha = System.Convert.ToSingle (isState);
    canvasGroup.blocksRaycasts = isState;
  }

  private void RenderInputfieldView (InputField inputfield, string message, bool disable) {
    try {
      InputfieldView.Render (inputfield, message, disable);
    } catch (NullInputfieldlException) { }
  }

}
