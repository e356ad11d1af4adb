/*
 * Turns a SubRoomState into display data in which the seats are rotated so the chair at
 * myChairIndex sits at index 0. The chair list is reordered first. Its count is then handed to
 * ChairReorder for each seat index: current, acted, join, leave, dealer and every winner. Without
 * myChairIndex, the chair list keeps its received order.
 */
using System.Collections.Generic;
using System.Linq;

public class ChairsRenderingData {
    
    public bool isFirstMessage;
    public string gameStatus;
    public string messageType;
    public string roomId;
    public string subRoomId;
    public string currentRound;
    public int? timeoutInSeconds;
    public bool? holeCardsDealt;
    public int? myChairIndex;
    public int? currentChairIndex;
    public int? playerActedChairIndex;
    public int? dealerChairIndex;
    public int? joinChairIndex;
    public int? leaveChairIndex;
    public float? actionTimeElapsed;
    public List<WinnerChairModel> winnersList;
    public List<Chair> chairs;

    public ChairsRenderingData(string roomId, string subRoomId, SubRoomState state) {
        this.roomId = roomId;
        this.subRoomId = subRoomId;
        this.isFirstMessage =  state.isFirstMessage;
        this.messageType = state.messageType;
        this.timeoutInSeconds =  state.timeoutInSeconds;
        this.holeCardsDealt = state.handDealtHoleCards;
        this.gameStatus = state.gameStatus;
        this.currentRound = state.currentRound;
        this.myChairIndex = state.myChairIndex;
        // This must run before the index reordering below, which reads chairs.Count.
        this.chairs = reorderChairs (myChairIndex, state.chairs);
        this.currentChairIndex = ChairReorder.reorderChairIndex (myChairIndex, state.currentChair.index, chairs.Count);
        this.playerActedChairIndex = ChairReorder.reorderChairIndex (myChairIndex, state.playerActedChairIndex, chairs.Count);
        this.joinChairIndex = ChairReorder.reorderChairIndex(myChairIndex, state.joinChairIndex, chairs.Count);
        this.leaveChairIndex = ChairReorder.reorderChairIndex(myChairIndex, state.leaveChairIndex, chairs.Count);
        this.winnersList = reorderWinnersChairIndex (myChairIndex, state.winnersList, chairs.Count);
        // dealerChairIndex stays null when the state has no blindChairs.
        if (state.blindChairs != null) {
            this.dealerChairIndex = ChairReorder.reorderChairIndex (myChairIndex, state.blindChairs.dealer, chairs.Count);
        }
        this.actionTimeElapsed = state.currentChair.actionTimeElapsed;
    }

    /// <summary>
    /// Changes chairIndex on the received WinnerChairModel objects in place and returns the same
    /// list. Null entries are skipped.
    /// </summary>
    private List<WinnerChairModel> reorderWinnersChairIndex (int? myChairIndex, List<WinnerChairModel> winnersList, int totalChairs) {
        if (winnersList == null) {
            return null;
        }

        foreach (var winnerChairModel in winnersList) {
            if (winnerChairModel != null) {
                winnerChairModel.chairIndex = ChairReorder.reorderChairIndex(myChairIndex, winnerChairModel.chairIndex, totalChairs);
            }
        }
        return winnersList;
    }

    private List<Chair> reorderChairs (int? myChairIndex, List<Chair> chairs) {
        if (!myChairIndex.HasValue) {
            return chairs;
        }
        var reorderPosition = myChairIndex.Value;
        // Rotates the list left by myChairIndex, e.g. seats [A,B,C,D] with myChairIndex 2 become
        // [C,D,A,B]. An index past the end leaves the order unchanged.
        var reOrderedList = chairs.Skip (reorderPosition).Concat (chairs.Take (reorderPosition)).ToList ();
        return reOrderedList;
    }
}
