/*
 * Deserializes one state of a sub room table: room and sub room ids, this player's and other chair
 * indexes, blinds, pot, round and status strings, community cards, every chair, winners and
 * next-hand blinds. Chair indexes are nullable ints, so an absent index key stays null rather than
 * reading as chair 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class SubRoomState
{
    /// <summary>
    /// It has no JsonProperty attribute, so any JSON key it takes comes from Newtonsoft's default
    /// name matching.
    /// </summary>
    public bool isFirstMessage;

    [JsonProperty("type")]
    public string messageType;

    [JsonProperty("room_id")]
    public string roomId;

    [JsonProperty("timeout_in_seconds")]
    public int? timeoutInSeconds;

    [JsonProperty("sub_room_id")]
    public string subRoomId;

    [JsonProperty("hand_dealt_hole_cards")]
    public bool? handDealtHoleCards;

    [JsonProperty("my_chair_index")]
    public int? myChairIndex;

    [JsonProperty("player_acted_chair_index")]
    public int? playerActedChairIndex;

    [JsonProperty("joining_chair_index")]
    public int? joinChairIndex;

    [JsonProperty("leaving_chair_index")]
    public int? leaveChairIndex;

    /// <summary>
    /// These are the dealer and blind positions as chair indexes; the blind amounts are smallBlind
    /// and bigBlind below.
    /// </summary>
    [JsonProperty("blind_chairs")]
    public BlindChairs blindChairs;

    [JsonProperty("small_blind")]
    public long? smallBlind;

    [JsonProperty("big_blind")]
    public long? bigBlind;

    [JsonProperty("pot_value")]
    public long? potValue;

    [JsonProperty("game_status")]
    public string gameStatus;

    [JsonProperty("current_chair")]
    public CurrentChair currentChair;

    [JsonProperty("current_round")]
    public string currentRound;

    [JsonProperty("game_state_msg")]
    public string gameStateMessage;

    [JsonProperty("community_cards")]
    public List<string> communityCards;

    [JsonProperty("chairs")]
    public List<Chair> chairs;

    [JsonProperty("winners_list")]
    public List<WinnerChairModel> winnersList;

    [JsonProperty("next_hand_blinds")]
    public NextHandBlindsModel nextHandBlindsModel;
}
