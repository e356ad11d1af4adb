/*
 * Reads the canonical identifier, the channel or one metadata value from the latest referring
 * Branch link the SDK recorded.
 */
using BranchSDK;

public class BranchUpdates
{

    public static string getLatestCannonicalIdentifer()
    {
        BranchUniversalObject buo = Branch.getLatestReferringBranchUniversalObject();
        return buo.canonicalIdentifier;
    }

    public static string getLatestChannelName()
    {
        BranchLinkProperties lp = Branch.getLatestReferringBranchLinkProperties();
        return  lp.channel ;
    }

    public static string getLatestMetaValue(string key)
    {
        BranchUniversalObject buo = Branch.getLatestReferringBranchUniversalObject();
#pragma warning disable CS0618
        string metaData = buo.metadata[key];
#pragma warning restore CS0618
        return metaData;
    }
}
