/// <summary>
/// Generic contract: callbacks of type T are added and removed, and Broadcast takes data of type U.
/// </summary>
public interface Subscriber<T, U> {
  void Subscribe(T callback);  
  void Unsubscribe(T callback);

  void Broadcast(U data);
}
