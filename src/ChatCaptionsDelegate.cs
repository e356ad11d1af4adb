/// <summary>
/// Callback signature whose handlers receive a ChatCaptionsModel and return nothing.
/// </summary>
public delegate void ChatCaptionsDelegate(ChatCaptionsModel chatCaptionsModel);
