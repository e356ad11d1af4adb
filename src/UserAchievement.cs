/*
 * Holds one user identifier read from the JSON key uid.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
public class UserAchievement
{
    [JsonProperty("uid")]
    public string uid;
}
