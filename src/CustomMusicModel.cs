/// <summary>
/// Payload of a CUSTOM_MUSIC broadcast; listeners only need to know that one happened.
/// </summary>
public class CustomMusicModel {
}
