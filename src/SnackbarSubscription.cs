/// <summary>
/// Keeps snackbar listeners in one multicast delegate. Broadcast calls each listener in
/// subscription order and does nothing when none are subscribed.
/// </summary>
public class SnackbarSubscription : Subscriber<SnackbarDelegate, SnackbarMessageModel>
{
  SnackbarDelegate snackbarDelegates;

  public void Subscribe(SnackbarDelegate snackbarDelegate)
  {
    snackbarDelegates += snackbarDelegate;
  }

  public void Unsubscribe(SnackbarDelegate snackbarDelegate)
  {
    // Removing a handler that was never added leaves the listeners unchanged.
    snackbarDelegates -= snackbarDelegate;
  }

  public void Broadcast(SnackbarMessageModel snackbarMessageModel)
  {
    if (snackbarDelegates != null)
    {
      snackbarDelegates(snackbarMessageModel);
    }
  }
}
