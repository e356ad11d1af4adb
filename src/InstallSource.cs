/// <summary>
/// Pairs an InstallSourceType with a string value, both public and set by the constructor.
/// </summary>
public class InstallSource
{
    public InstallSourceType type;
    public string value;

    public InstallSource(InstallSourceType type, string value)
    {
        this.type = type;
        this.value = value;
    }
}
