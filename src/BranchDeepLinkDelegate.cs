/// <summary>
/// Callback signature whose handlers receive a BranchDeepLinkModel and return nothing.
/// </summary>
public delegate void BranchDeepLinkDelegate(BranchDeepLinkModel branchDeepLinkModel);
