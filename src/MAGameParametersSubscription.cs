/// <summary>
/// Collects game-parameter handlers in one multicast delegate. Subscribe and Unsubscribe add or
/// remove a handler. Broadcast hands the same model to each attached handler in turn, and skips the
/// call when no handler is attached.
/// </summary>
public class MAGameParametersSubscription : Subscriber<MAGameParametersDelegate, MAGameParametersModel>
{
	private MAGameParametersDelegate maGameParametersDelegates;

	public void Subscribe( MAGameParametersDelegate maGameParametersDelegate )
	{
		maGameParametersDelegates += maGameParametersDelegate;
	}

	public void Unsubscribe( MAGameParametersDelegate maGameParametersDelegate )
	{
		maGameParametersDelegates -= maGameParametersDelegate;
	}

	public void Broadcast( MAGameParametersModel maGameParametersModel )
	{
		if( maGameParametersDelegates != null ) {
			maGameParametersDelegates.Invoke( maGameParametersModel );
		}
	}
}
