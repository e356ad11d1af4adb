/// <summary>
/// Carries no data; its broadcast alone signals that a token was saved.
/// </summary>
public class AuthTokenUpdatedModel
{
    public AuthTokenUpdatedModel()
    {
    }
}
