/*
 * Builds the messages for the bonus channel: a join, a leave, and one event for each claim or
 * offer-code check. Each is returned as a ClientChannelEvent for the caller to send. Every event
 * goes through getClientChannelEvent, which addresses the same topic as the join. Every payload is
 * wrapped by ChannelRequest.Create, so it carries a request ID.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class BonusChannel
{
    public static ClientChannelEvent open()
    {
        // The join carries an empty object as its request data, whereas the claim events that take
        // no arguments pass null to ChannelRequest.Create.
        JObject data = new JObject {
        };
        JObject channelRequest = ChannelRequest.Create(data);
        ChannelJoinRequest channelJoinRequest = new ChannelJoinRequest("v2_0:bonus:channel", channelRequest);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelJoinRequest);
        return clientChannelEvent;
    }

    public static ClientChannelEvent claimDailyBonus()
    {
        string eventName = "daily_bonus:claim";
        JObject requestData = ChannelRequest.Create(null);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent claimWelcomeBonus()
    {
        string eventName = "welcome_bonus:claim";
        JObject requestData = ChannelRequest.Create(null);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent claimLevelUpGolds()
    {
        string eventName = "user_level_golds:claim";
        JObject requestData = ChannelRequest.Create(null);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// Only the achievement claim names the reward it wants, by the uid it is given; the other
    /// claims carry no identifier.
    /// </summary>
    public static ClientChannelEvent claimAchievementBonus(string uid)
    {
        string eventName = "achievement:claim";
        JObject data = new JObject {
            { "uid", uid }
        };
        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent claimLevelUpClaim()
    {
        string eventName = "user_level_up:claim";
        JObject requestData = ChannelRequest.Create(null);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// verifyFreeChipsBonus and verifyRedeemFreeChipsBonus send the same offer_code payload and
    /// differ only in event name: the first is an eligibility check and the second a redeem.
    /// </summary>
    public static ClientChannelEvent verifyFreeChipsBonus(string couponCode)
    {
        string eventName = "offer_code:is_eligible";
        JObject data = new JObject { 
            { "offer_code", couponCode }
        };
        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent verifyRedeemFreeChipsBonus(string couponCode)
    {
        string eventName = "redeem:offer_code";
        JObject data = new JObject { 
            { "offer_code", couponCode }
        };
        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// The three values go into the payload as given, so winningFactor is sent as a JSON number
    /// next to the two chip counts.
    /// </summary>
    public static ClientChannelEvent claimSlotBonusChips(long winningChips, long bettingChips, float winningFactor)
    {
        string eventName = "slot_machine_v1_3:claim";

        JObject data = new JObject {
            { "total_winning_chips_value", winningChips},
            { "betting_chips", bettingChips},
            { "winning_factor", winningFactor}
        };
        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// The winningChips argument is sent under winning_chips_value_per_gold, next to the number of
    /// golds bet.
    /// </summary>
    public static ClientChannelEvent claimFortuneWheelChips(long winningChips, long bettingGolds)
    {
        string eventName = "fortune_wheel_v1_3:claim";

        JObject data = new JObject {
            { "winning_chips_value_per_gold", winningChips},
            { "betting_golds",  bettingGolds}
        };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v2_0:bonus:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// This topic must stay equal to the one in open and leave, or the events would be addressed to
    /// a topic other than the joined one.
    /// </summary>
    private static ClientChannelEvent getClientChannelEvent(string eventName, JObject data)
    {
        ChannelEventRequest channelEventRequest = new ChannelEventRequest("v2_0:bonus:channel", eventName, data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEventRequest);
        return clientChannelEvent;
    }
}
