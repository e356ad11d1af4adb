/// <summary>
/// Three in-app message subtypes, numbered implicitly OFFER 0, DEEP_LINK 1 and BONUS 2.
/// </summary>
public enum InAppMessageSubType {
    OFFER,
    DEEP_LINK,
    BONUS
}
