/// <summary>
/// Tells the snackbar which bonus was received.
/// </summary>
public class BonusSnackbarModel {
    public BonusSnackbarType type;

    public BonusSnackbarModel (BonusSnackbarType type) {
        this.type = type;
    }
}
