/// <summary>
/// Carries only the registration type, as a string, for a started registration.
/// </summary>
public class RegistrationStartedMAEvent
{
	public string registrationType;
}
