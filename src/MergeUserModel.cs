/// <summary>
/// Wraps a login model; shouldMerge stays false until it is set after construction.
/// </summary>
public class MergeUserModel {
	
	public FacebookLoginSuccessModel fbLoginSuccessModel;
	public bool shouldMerge;
	
	public MergeUserModel(FacebookLoginSuccessModel fbLoginSuccessModel){
		this.fbLoginSuccessModel = fbLoginSuccessModel;
	}
	
}
