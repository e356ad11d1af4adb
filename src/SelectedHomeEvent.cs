/// <summary>
/// A marker type with no fields: only the type itself carries meaning.
/// </summary>
public class SelectedHomeEvent
{

}
