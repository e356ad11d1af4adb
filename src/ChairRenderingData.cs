/*
 * Turns table-wide ChairsRenderingData and one Chair into the per-chair values the chair views
 * read. The constructor copies message and seat fields, sets hasActed when playerActedChairIndex
 * equals this chairIndex, then picks meta text and round contribution by chairState. Folded chairs
 * show their chip count, waiting chairs show "Waiting" with no last action, and all other chairs
 * go through metaText and roundContribution.
 */
using UnityEngine;

public class ChairRenderingData
{
    public string messageType;
    public Chair chair;
    public string chairMeta;
    public string subRoomId;

    public int? chairIndex;
    public int? myChairIndex;
    public long? roundContributionValue;
    public string lastAction;
    public string round;
    public bool isFirstMessage;

    public bool hasActed = false;

    /// <summary>
    /// The size of the chairs list, used by ChairReorder to wrap indices.
    /// </summary>
    public int totalChairs;

    public ChairRenderingData(ChairsRenderingData chairsRenderingData, Chair chair, int chairIndex)
    {
        isFirstMessage = chairsRenderingData.isFirstMessage;
        round = chairsRenderingData.currentRound;
        messageType = chairsRenderingData.messageType;
        lastAction = chair.chairInfo.lastAction;
        this.chair = chair;
        subRoomId = chairsRenderingData.subRoomId;
        this.chairIndex = chairIndex;
        myChairIndex = chairsRenderingData.myChairIndex;
        totalChairs = chairsRenderingData.chairs.Count;

        if (chairsRenderingData.playerActedChairIndex.HasValue && chairsRenderingData.playerActedChairIndex.Value == chairIndex)
        {
            hasActed = true;
        }
        else
        {
            hasActed = false;
        }

        //folded state
        if (chair.chairState == "folded")
        {
            chairMeta = "$" + NumberWithSuffix.Format(chair.chairInfo.chips.Value);
            roundContributionValue = null;
        }
        else if (chair.chairState == "waiting")
        {
            lastAction = null;
            chairMeta = "Waiting";
            roundContributionValue = null;
        }
        else
        {
            chairMeta = metaText(chairsRenderingData, chair, chairIndex);
            roundContributionValue = roundContribution(chairsRenderingData, chair);
        }
    }


    /// <summary>
    /// Null at showdown, when the game isn't running or when there is no contribution. During
    /// start_hand and the blind messages a zero becomes null, so no badge shows; in other messages
    /// a zero is returned as 0.
    /// </summary>
    long? roundContribution(ChairsRenderingData renderingData, Chair chair)
    {
        var chairInfo = chair.chairInfo;
        if (renderingData.currentRound != null && renderingData.currentRound == "showdown") {
            return null;
        }
        if (renderingData.gameStatus == "running" && chairInfo.roundContribution.HasValue) {
            if (renderingData.messageType == "start_hand" && chairInfo.roundContribution.Value == 0) {
                return null;
            } else if (renderingData.messageType == "small_blind_bet" && chairInfo.roundContribution.Value == 0) {
                return null;
            } else if (renderingData.messageType == "big_blind_bet" && chairInfo.roundContribution.Value == 0) {
                return null;
            } else {
                return chairInfo.roundContribution.Value;
            }
        } else {
            return null;
        }
    }

    /// <summary>
    /// At showdown, uses the hand-type name for cardsType, and any exception there falls back to
    /// chip text; otherwise chip text, or null when chips is null.
    /// </summary>
    string metaText(ChairsRenderingData renderingData, Chair chair, int chairIndex) {
        var chairInfo = chair.chairInfo;
        if (renderingData.currentRound != null && renderingData.currentRound == "showdown")
        {
            try {
                return CardsType.type[chairInfo.cardsType];
            } catch{
                return "$" + NumberWithSuffix.Format(chairInfo.chips.Value);
            }
        }
        else
        {
            if (chairInfo.chips != null) {
                return "$" + NumberWithSuffix.Format(chairInfo.chips.Value);
            } else return null;
        }
    }
}
