/// <summary>
/// Callback signature whose handlers receive a MarketingAutomationEvent argument.
/// </summary>
public delegate void MarketingAutomationDelegate(MarketingAutomationEvent marketingAutomationEvent);
