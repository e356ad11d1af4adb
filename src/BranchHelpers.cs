using System.Collections.Generic;

/// <summary>
/// Reads the results that the Branch SDK hands to its callbacks.
/// </summary>
public static class BranchHelpers
{
    /// <summary>
    /// The link that Branch.shareLink shared, from its "sharedLink" parameter; null when there is
    /// none.
    /// </summary>
    public static string getSharedLinkFromParams(Dictionary<string, object> parameters)
    {
        object sharedLink;
        if (parameters.TryGetValue("sharedLink", out sharedLink) && sharedLink != null)
        {
            return sharedLink.ToString();
        }
        return null;
    }
}
