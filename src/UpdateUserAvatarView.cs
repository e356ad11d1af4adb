/*
 * Avatar picker panel that lays out a fixed pool of AvatarItemView objects. While enabled it
 * listens on the AVATARS channel. Rendering shows cached avatars at once and, if avatars were
 * never fetched, starts a fetch whose result can only reach the view through that subscription.
 * Choosing an avatar sends a profile update with the chosen URL and the current alias. Closing
 * moves every pooled item back to its pool container and hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpdateUserAvatarView : MonoBehaviour {
  public Transform avatarContentTransform;
  public Transform avatarPoolContainerTransform;
  public List<AvatarItemView> avatarItemPool;

  public CloseButtonView closeButton;

  public Button panelButton;

  public CanvasGroup canvasGroup;

  private string selectedAvatarURL;

  /// <summary>
  /// Kept in a field so OnDisable can unsubscribe the same delegate instance that OnEnable
  /// subscribed.
  /// </summary>
  private AvatarsDelegate avatarsDelegate;

  private AvatarItemView currentSelectedAvatarItemView;

  private void OnEnable () {
    avatarsDelegate = new AvatarsDelegate (onAvatarsUpdate);
    PubSub.Subscribe (PubSubSubscriptionsType.AVATARS, avatarsDelegate);
  }

  private void OnDisable () {
    PubSub.Unsubscribe (PubSubSubscriptionsType.AVATARS, avatarsDelegate);
  }

  public void renderUpdateUserAvatarView (UpdateUserProfilePanelView updateUserProfilePanelView) {
    onSetCanvasGroup (true);

    MainModel mainModel = MainUpdates.instance.mainModel;

    selectedAvatarURL = mainModel.userProfile.currentProfilePictureURL;
    onAvatarsUpdate (mainModel.avatarsModel);

    if (!mainModel.hasFetchedAvatars) {
      ProgressLoadingUpdates.BroadcastShowMessage ();
      string timeStamp = mainModel.avatarsModel.timeStamp;
      // One handler serves success, error and timeout; it only hides the loading indicator and
      // ignores the response.
      new FetchAvatarsApi ().getAllAvatars (timeStamp, onAvatarFetch, onAvatarFetch, onAvatarFetch);
    }

    addCloseButtonListeners (updateUserProfilePanelView);
  }

  private void onAvatarFetch (ChannelResponse resp) {
    ProgressLoadingUpdates.BroadcastHideMessage ();
  }

  public void UpdateCurrentlySelectedAvatarItemView (AvatarItemView currentSelectedAvatarItemView) {
    // A null argument keeps the previous selection.
    if (currentSelectedAvatarItemView != null) {
      this.currentSelectedAvatarItemView = currentSelectedAvatarItemView;
    }
  }

  public void DisableCurrentlySelectedAvatarItemView () {
    if (currentSelectedAvatarItemView != null) {
      currentSelectedAvatarItemView.DisabledSelectedAvatarIndicator ();
    }
  }

  public void onAvatarSelected (AvatarModel avatar, UpdateUserProfilePanelView updateUserProfilePanelView) {
    selectedAvatarURL = avatar.avatarURL;

    UserProfile profile = MainUpdates.instance.mainModel.userProfile;

    ClientChannelEvent clientChannelEvent = UserProfileChannel.updateProfile (profile.alias, null, selectedAvatarURL);
    ProgressLoadingUpdates.BroadcastShowMessage ();

    new UpdateUserProfileApi ().updateUserProfile (clientChannelEvent,
      Success:
      updateUserProfilePanelView.onSuccess,
      Error:
      updateUserProfilePanelView.onError,
      Timeout:
      updateUserProfilePanelView.onTimeout);
  }

  /// <summary>
  /// A missing model or avatar list leaves the current items untouched.
  /// </summary>
  private void onAvatarsUpdate (AvatarsModel avatarsModel) {
    if (avatarsModel == null || avatarsModel.avatars == null) {
      return;
    }
    renderAvatars (avatarsModel.avatars);
  }

  private void renderAvatars (List<AvatarModel> avatars) {
    for (int index = 0, count = avatars.Count; index < count; index++) {
      AvatarModel avatar = avatars [index];
      updateOrGenerateAvatarItemViewAtIndex (avatar, index);
    }
  }

  private void updateOrGenerateAvatarItemViewAtIndex (AvatarModel avatar, int index) {
    // Entries without a URL are skipped, leaving their pool item as it was.
    if (avatar == null || string.IsNullOrEmpty (avatar.avatarURL)) {
      return;
    }

    try {
      // Avatar i always uses pool item i. With a pool of 10 and 12 avatars, indices 10 and 11
      // throw, are caught and logged, and those avatars are not shown.
      AvatarItemView avatarItemView = avatarItemPool [index];
      GameObject avatarItemViewGameObject = avatarItemView.gameObject;
      // Passing false keeps the item's local transform values under the new parent rather than its
      // world position.
      avatarItemViewGameObject.transform.SetParent (this.avatarContentTransform, false);
      avatarItemViewGameObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

      avatarItemView.renderAvatarItemView (avatar, this);
    } catch (Exception e) {
      Debug.LogError ("Error in Avatar Panels Display: " + e);
    }
  }

  private void makePoolParent () {
    // Reverses the reparenting done in updateOrGenerateAvatarItemViewAtIndex, so the next render
    // starts from the pool container.
    for (int index = 0; index < avatarItemPool.Count; index++) {
      GameObject avatarItem = avatarItemPool [index].gameObject;
      avatarItem.transform.localPosition = Vector3.zero;
      avatarItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
      avatarItem.transform.SetParent (avatarPoolContainerTransform, false);
    }
  }

  private void addCloseButtonListeners (UpdateUserProfilePanelView updateUserProfilePanelView) {
    // Both the close button and a click on the panel background close the view. The panel button's
    // listeners are cleared first so that reopening does not add a second handler.
    closeButton.renderCloseButtonView (() => {
      onCloseClicked (updateUserProfilePanelView);
    });

    panelButton.onClick.RemoveAllListeners ();
    panelButton.onClick.AddListener (
      () => {
        onCloseClicked (updateUserProfilePanelView);
      }
    );
  }

  private void onCloseClicked (UpdateUserProfilePanelView updateUserProfilePanelView) {
    makePoolParent ();
    onSetCanvasGroup (false);
    updateUserProfilePanelView.onDisablePanelView ();
  }

  private void onSetCanvasGroup (bool isState) {
    canvasGroup.alpha = System.Convert.ToSingle (isState);
    canvasGroup.blocksRaycasts = isState;
  }
}
