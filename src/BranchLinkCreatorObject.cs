/// <summary>
/// The content and the link properties a Branch link is made from.
/// </summary>
public class BranchLinkCreatorObject {
    public BranchUniversalObject universalObject;

    public BranchLinkProperties linkProperties;

    public BranchLinkCreatorObject (BranchUniversalObject universalObject, BranchLinkProperties linkProperties) {
        this.universalObject = universalObject;
        this.linkProperties = linkProperties;
    }
}
