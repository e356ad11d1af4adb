/*
 * Holds the list read from the JSON errors key; getErrorType returns the first entry's type, or
 * null when the list is null or empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class ChannelResponseErrors
{
    [Newtonsoft.Json.JsonProperty("errors")]
    public List<ChannelResponseError> errors;

    public ChannelResponseErrors()
    {

    }

    public string getErrorType()
    {
        if (errors == null || errors.Count == 0)
        {
            return null;
        }

        return errors[0].errorType;
    }

}
