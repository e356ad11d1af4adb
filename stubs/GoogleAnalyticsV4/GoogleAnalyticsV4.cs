// Stand-in for the Google Analytics v4 Unity plugin (GoogleAnalyticsV4 and its hit builders): it records and logs the hits it is sent.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    /// <summary>Every hit sent, as text ("event Category/Action/Label/Value", "screen Name", ...).</summary>
    public readonly List<string> sentHits = new List<string>();

    public string userIDOverride;

    /// <summary>The tracker lives across scene loads, as the plugin's does.</summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Record("event " + builder.GetEventCategory() + "/" + builder.GetEventAction() + "/" + builder.GetEventLabel() + "/" +
               builder.GetEventValue());
    }

    public void LogScreen(string title)
    {
        Record("screen " + title);
    }

    public void LogTransaction(TransactionHitBuilder builder)
    {
        Record("transaction " + builder.GetTransactionID() + " affiliation=" + builder.GetAffiliation() + " revenue=" +
               builder.GetRevenue().ToString(CultureInfo.InvariantCulture) + " tax=" + builder.GetTax().ToString(CultureInfo.InvariantCulture) +
               " shipping=" + builder.GetShipping().ToString(CultureInfo.InvariantCulture));
    }

    public void SetUserIDOverride(string userID)
    {
        userIDOverride = userID;
        Debug.Log("[GoogleAnalytics stand-in] user id " + userID);
    }

    void Record(string hit)
    {
        sentHits.Add(hit);
        Debug.Log("[GoogleAnalytics stand-in] " + hit);
    }
}

public class EventHitBuilder
{
    string eventCategory = "";
    string eventAction = "";
    string eventLabel = "";
    long eventValue;

    public EventHitBuilder SetEventCategory(string category) { eventCategory = category; return this; }
    public EventHitBuilder SetEventAction(string action) { eventAction = action; return this; }
    public EventHitBuilder SetEventLabel(string label) { eventLabel = label; return this; }
    public EventHitBuilder SetEventValue(long value) { eventValue = value; return this; }

    public string GetEventCategory() { return eventCategory; }
    public string GetEventAction() { return eventAction; }
    public string GetEventLabel() { return eventLabel; }
    public long GetEventValue() { return eventValue; }
}

public class TransactionHitBuilder
{
    string transactionID = "";
    string affiliation = "";
    double revenue;
    double tax;
    double shipping;

    public TransactionHitBuilder SetTransactionID(string id) { transactionID = id; return this; }
    public TransactionHitBuilder SetAffiliation(string value) { affiliation = value; return this; }
    public TransactionHitBuilder SetRevenue(double value) { revenue = value; return this; }
    public TransactionHitBuilder SetTax(double value) { tax = value; return this; }
    public TransactionHitBuilder SetShipping(double value) { shipping = value; return this; }

    public string GetTransactionID() { return transactionID; }
    public string GetAffiliation() { return affiliation; }
    public double GetRevenue() { return revenue; }
    public double GetTax() { return tax; }
    public double GetShipping() { return shipping; }
}
