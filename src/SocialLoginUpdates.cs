/*
 * Each method builds a MESSAGE_SNACKBAR model with fixed text and a fixed background colour, then
 * publishes it on the SNACKBAR channel for whichever view shows snackbars. Callers choose the
 * method that matches the login outcome.
 */
using UnityEngine;

public class SocialLoginUpdates {

	public SocialLoginUpdates () {
	}

	/// <summary>
	/// Uses green, the only colour used for success in this class.
	/// </summary>
	public static void BroadcastLoginSuccessSnackbarMessage() {
		SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel ();
		snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
		snackbarMessageModel.data = "Yup!! You are in!";
		snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_GREEN;
		PubSub.Broadcast (PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
	}

	/// <summary>
	/// Uses red, the same colour as the unknown-error message. The text is what differs: this one
	/// asks the user to try again.
	/// </summary>
	public static void BroadcastLoginErrorSnackbarMessage() {
		SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel ();
		snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
		snackbarMessageModel.data = "Oops! Something went wrong. Feel free to try again";
		snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_RED;
		PubSub.Broadcast (PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
	}

	/// <summary>
	/// Uses blue, so a cancelled login looks different from both success and failure.
	/// </summary>
	public static void BroadcastLoginCancelledSnackbarMessage() {
		SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel ();
		snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
		snackbarMessageModel.data = "Its okay. You can always try later";
		snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_BLUE;
		PubSub.Broadcast (PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
	}

	/// <summary>
	/// Uses red with text that does not invite a retry, unlike the login error message.
	/// </summary>
	public static void BroadcastUnknownErrorSnackbarMessage() {
		SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel ();
		snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
		snackbarMessageModel.data = "Oops! Something went wrong. Let us look into it";
		snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_RED;
		PubSub.Broadcast (PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
	}
}
