/// <summary>
/// Three background color choices for snackbars: blue, red and green.
/// </summary>
public enum SnackbarBackgroundColor {
  SNACKBAR_BLUE,
  SNACKBAR_RED,
  SNACKBAR_GREEN
}
