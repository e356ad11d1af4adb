/// <summary>
/// Declares a callback taking a SnackbarMessageModel and an enum of two snackbar kinds.
/// </summary>
public delegate void SnackbarDelegate(SnackbarMessageModel snackBarMessageModel);

public enum SnackbarMessageType {
  ACHIEVEMENT_SNACKBAR,
  MESSAGE_SNACKBAR
}
