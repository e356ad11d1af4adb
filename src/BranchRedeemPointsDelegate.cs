/// <summary>
/// Callback signature whose handlers receive a BranchRedeemPointsModel and return nothing.
/// </summary>
public delegate void BranchRedeemPointsDelegate(BranchRedeemPointsModel branchRedeemPointsModel);
