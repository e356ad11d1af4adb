/*
 * Stores and reads back a list of slug-and-quote pairs through the persistent player preferences,
 * with JSON attributes tying each field to its key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[System.Serializable]
public class QuoteModel
{
    [JsonProperty("slug")]
    public string slug;
    [JsonProperty("quote")]
    public string quote;
}
[System.Serializable]
public class QuotesListModel
{
    [JsonProperty("quotes")]
    public List<QuoteModel> quotes;
}

public class QuotesUpdates
{
    public QuotesUpdates()
    {
    }
    
    /// <summary>
    /// Parses the stored text as a bare JSON array of quotes, not as the wrapping object. If
    /// nothing is stored, it returns a new empty list.
    /// </summary>
    public static List<QuoteModel> getStoredQuotes()
    {
        string quotesString = PersistantPlayerPref.instance.GetQuotes();
        
        return quotesString != null ? JsonConvert.DeserializeObject<List<QuoteModel>>(quotesString) : new List<QuoteModel>();
    }

    public static void updateQuotes(QuotesListModel quotes)
    {
        // Stores only the inner list, so a null argument throws NullReferenceException.
        PersistantPlayerPref.instance.UpdateQuotes(quotes.quotes);
    }
}
