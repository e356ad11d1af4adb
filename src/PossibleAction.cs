using Newtonsoft.Json;

/// <summary>
/// One action the server allows the player now: action is a PossibleActionType value; call and bet
/// carry a value, raise a value range.
/// </summary>
[System.Serializable]
public class PossibleAction
{
    [JsonProperty("action")]
    public string action;

    [JsonProperty("value")]
    public long? value;

    [JsonProperty("value_range")]
    public PossibleActionValueRange valueRange;
}
