/// <summary>
/// Callback signature whose handlers receive a single InfoPopUpEvent argument.
/// </summary>
public delegate void InfoPopUpDelegate(InfoPopUpEvent marketingAutomationEvent);
