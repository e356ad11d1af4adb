/// <summary>
/// A request to show a popup: popUpType picks the view, data carries what it shows (a model of the
/// type that view expects).
/// </summary>
public class PopUpModel {
    public PopUpType popUpType;

    public object data;
}
