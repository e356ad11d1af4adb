/// <summary>
/// Callback signature whose handlers receive a single EffectsEvent argument.
/// </summary>
public delegate void EffectsDelegate(EffectsEvent marketingAutomationEvent);
