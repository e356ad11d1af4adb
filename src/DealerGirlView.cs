/*
 * Drives the table dealer. It picks the dealer sprite from room type and table size, and times
 * hand events from dealer state messages. Chair views register a hole-card callback per chair
 * index. On "start_hand" a coroutine deals two passes from the seat after the dealer, then clears
 * the registry, so chairs must register again each hand. On "showdown" winners are sent to
 * subscribers such as the community cards, 3 s apart. Round changes notify pot-contribution
 * subscribers. The static instance is set in Awake so other views can register in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections.Generic;

public class DealerGirlView : MonoBehaviour {
    /// <summary>
    /// Set to the latest view in Awake.
    /// </summary>
    public static DealerGirlView instance;

    public Image dealerGirlImage;                                                             

    public Sprite cashGameDealerGirlSprite;

    public Sprite tournamentDealerGirlSprite;

    public GameObject tipDealerButtonObject;

    /// <summary>
    /// Maps a chair index to that chair's hole-card callback, with one entry per chair.
    /// </summary>
    private Dictionary<int, RegisterToRecieveHoleCardsDelegate> registerToRecieveHoleCardsDelegates;

    private RegisterToReceiveRoundContributionToPotDelegate registerToReceiveRoundContributionToPotDelegates;

    private RegisterToReceiveWinnerChairDelegate registerToReceiveWinnerChairDelegates;

    private string currentRound;

    /// <summary>
    /// True while DealHoleCards runs. It keeps a second "start_hand" from starting another deal.
    /// </summary>
    private bool isDealingCards = false;

    void Awake() {
        instance = this;
        registerToRecieveHoleCardsDelegates = new Dictionary<int, RegisterToRecieveHoleCardsDelegate>();

        if(SceneManager.GetActiveScene().name == "Gameplay") {
            int maxPlayersCount = TableSelectedRoomUpdates.getMaxPlayersInRoom();
            SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType();
            SetDealerGirlWithRoomType(roomType, maxPlayersCount);
        } else if(SceneManager.GetActiveScene().name == "GameplayTutorial") {
            // The tutorial uses a six-seat cash-game dealer.
            SetDealerGirlWithRoomType(SelectedRoomType.CASH_GAME, 6);
        }
    }

    void Start() {
        TableView.onDealerGirl += onSubRoomStateUpdate;
    }

    void OnDestroy() {
        TableView.onDealerGirl -= onSubRoomStateUpdate;
    }

    private void SetDealerGirlWithRoomType(SelectedRoomType roomType, int maxPlayersCount) {
        // Tables of 9 or more seats hide both the dealer image and the tip button.
        if(maxPlayersCount < 9) {
            if(roomType == SelectedRoomType.CASH_GAME) {
                dealerGirlImage.sprite = cashGameDealerGirlSprite;
            } else {
                dealerGirlImage.sprite = tournamentDealerGirlSprite;
            }
            dealerGirlImage.gameObject.SetActive(true);
            if(tipDealerButtonObject != null) {
                tipDealerButtonObject.SetActive(true);
            }
            
        } else {
            dealerGirlImage.gameObject.SetActive(false);
            if(tipDealerButtonObject != null) {
                tipDealerButtonObject.SetActive(false);
            }
        }
    }

    public void onSubRoomStateUpdate(ChairsRenderingData chairsRenderingData) {
        if(chairsRenderingData.messageType == "start_hand" && !isDealingCards) {
            currentRound = null;
            // Without a dealer chair index no deal starts and the flag stays false.
            if(chairsRenderingData.dealerChairIndex != null) {
                isDealingCards = true;
                // The chair count is the modulus used to walk seats in order.
                StartCoroutine(DealHoleCards((int)chairsRenderingData.dealerChairIndex.Value, chairsRenderingData.chairs.Count));
            }
        } else if(chairsRenderingData.messageType == "showdown") {
            StopCoroutine("DealHoleCards");
            CancelInvoke();
            StartCoroutine(DoWinners(chairsRenderingData.winnersList));
        } else if(chairsRenderingData.messageType == "restart_hand") {
            resetDelegates();
        } else if(chairsRenderingData.messageType == "round_will_change_move_chips") {    
            BroadcastRoundContributionToPot();
        }

        // The tip button is shown only while the local player has a chair.
        if(chairsRenderingData.myChairIndex != null) {
            if(tipDealerButtonObject != null) {
                tipDealerButtonObject.SetActive(true);
            }
        } else {
            if(tipDealerButtonObject != null) {
                tipDealerButtonObject.SetActive(false);
            }
        }
    }

    public void onRoundChanged() {
        BroadcastRoundContributionToPot();
    }

    public void RegisterForWinnerChair(RegisterToReceiveWinnerChairDelegate registerToReceiveWinnerChairDelegate) {
        registerToReceiveWinnerChairDelegates += registerToReceiveWinnerChairDelegate;
    }

    public void RegisterForRoundContributionToPot(RegisterToReceiveRoundContributionToPotDelegate registerToReceiveRoundContributionToPotDelegate) {
        registerToReceiveRoundContributionToPotDelegates += registerToReceiveRoundContributionToPotDelegate;
    }

    public void RegisterToRecieveHoleCards(int chairIndex, RegisterToRecieveHoleCardsDelegate registerToRecieveHoleCardsDelegate) {
        // Adding a chair index that is already present throws and is ignored, so the first
        // registration for a chair stands until the registry is cleared.
        try {
            registerToRecieveHoleCardsDelegates.Add(chairIndex, registerToRecieveHoleCardsDelegate);
        } catch {
        }
    }

    /// <summary>
    /// Example: dealer at chair 3 of 6 gives startChairIndex 4 and a loop from 4 to 9, so seats go
    /// 4, 5, 0, 1, 2, 3 and the dealer's seat comes last. Only registered chairs get a card and a
    /// 0.2 s wait, so empty seats add no delay.
    /// </summary>
    IEnumerator DealHoleCards(int dealerChairIndex, int chairsCount) {
        int startChairIndex = (dealerChairIndex + 1) % chairsCount;
        int counterLastValue = startChairIndex + chairsCount;
        int delegatesToDealCount = registerToRecieveHoleCardsDelegates.Keys.Count;
        for(int chairIndex = startChairIndex ; chairIndex < counterLastValue; chairIndex++) {
            int chairIndexToDeal = chairIndex % chairsCount;
            if(registerToRecieveHoleCardsDelegates.ContainsKey(chairIndexToDeal)) {
                BroadcastHoleCardDealt(registerToRecieveHoleCardsDelegates[chairIndexToDeal], 0);
                yield return new WaitForSeconds(.2f);
            }
        }

        // The second pass deals card index 1 in the same seat order.
        for(int chairIndex = startChairIndex ; chairIndex < counterLastValue; chairIndex++) {
            int chairIndexToDeal = chairIndex % chairsCount;
            if(registerToRecieveHoleCardsDelegates.ContainsKey(chairIndexToDeal)) {
                BroadcastHoleCardDealt(registerToRecieveHoleCardsDelegates[chairIndexToDeal], 1);
                yield return new WaitForSeconds(.2f);
            }
        }

        // Clearing here keeps stale callbacks out of the next hand, and resetting the flag allows
        // the next "start_hand" to deal.
        registerToRecieveHoleCardsDelegates.Clear();
        isDealingCards = false;
    }

    IEnumerator DoWinners(List<WinnerChairModel> winnersList) {
        // Waits 1 s before the first winner is announced.
        yield return new WaitForSeconds(1);

        if(winnersList != null) {
            int count = 0;
            foreach(WinnerChairModel winnerChair in winnersList) {
                BroadcastWinnerChair(winnerChair);
                count ++;
                // The pot resets together with the last winner, before that winner's 3 s wait.
                if(count == winnersList.Count && TableUpdates.instance != null) {
                    TableUpdates.instance.resetPotValue();
                }
                yield return new WaitForSeconds(3f);
            }
        }
    }

    private void BroadcastHoleCardDealt(RegisterToRecieveHoleCardsDelegate registerToRecieveHoleCardsDelegate, int cardIndex) {
        if(registerToRecieveHoleCardsDelegate != null) {
            registerToRecieveHoleCardsDelegate(cardIndex);
        }
    }

    private void BroadcastWinnerChair(WinnerChairModel winnerChairModel) {
        if(registerToReceiveWinnerChairDelegates != null) {
            registerToReceiveWinnerChairDelegates(winnerChairModel);
        }
    }

    private void BroadcastRoundContributionToPot() {
        if(registerToReceiveRoundContributionToPotDelegates != null) {
            registerToReceiveRoundContributionToPotDelegates();
        }
    }

    /// <summary>
    /// Called on "restart_hand". It drops all hole-card registrations and clears the dealing flag
    /// so a new deal can start.
    /// </summary>
    public void resetDelegates() {
        isDealingCards = false;
        currentRound = null;
        registerToRecieveHoleCardsDelegates.Clear();
    }

    public bool dealingCards() {
        return isDealingCards;
    }
}
