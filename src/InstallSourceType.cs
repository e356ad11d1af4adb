/// <summary>
/// Install source is either BRANCH or UNKNOWN, implicitly 0 and 1.
/// </summary>
public enum InstallSourceType {
    BRANCH,
    UNKNOWN
}
