/*
 * Json.NET maps the JSON keys error_type and message onto these two fields through the
 * parameterless constructor.
 */
using Newtonsoft.Json;
using UnityEngine;

public class ChannelResponseError
{
    [Newtonsoft.Json.JsonProperty("error_type")]
    public string errorType;
    [Newtonsoft.Json.JsonProperty("message")]
    public string message;

    public ChannelResponseError()
    {

    }
}
