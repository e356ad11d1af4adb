/*
 * Returns an InstallSource of type UNKNOWN, passing null as its second argument.
 */
using Facebook.Unity;

public class InstallSourceUpdates
{
    public static InstallSource getInstallSource()
    {
        return new InstallSource(InstallSourceType.UNKNOWN, null);
    }
}
