/*
 * Routes each server channel event to the matching TableUpdates handler based on its eventType.
 * Every handled case casts response.data to ChannelResponse, so a payload of any other type throws
 * InvalidCastException. Event types without a case fall to the default and are dropped without any
 * action.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TableChannelUpdates
{
    /// <summary>
    /// Receives every handled event; this class only dispatches and keeps no state of its own.
    /// </summary>
    private TableUpdates tableUpdates;

    public TableChannelUpdates(TableUpdates tableUpdates){
        this.tableUpdates = tableUpdates;
    }

    public void onUpdate(ServerChannelEvent response)
    {

        switch (response.eventType)
        {

            case ServerChannelEventType.GameplayChat:
                tableUpdates.OnChatMessage( (ChannelResponse)response.data );
                break;

            case ServerChannelEventType.GameplayEmoji:
                tableUpdates.onEmojiMessage((ChannelResponse)response.data);
                break;

            case ServerChannelEventType.GameplayTipDealer:
                tableUpdates.OnTipDealerMessage((ChannelResponse)response.data);
                break;

            case ServerChannelEventType.GameplayGiftPlayer:
                tableUpdates.OnGiftRecieved((ChannelResponse)response.data);
                break;

            case ServerChannelEventType.GameplayBlindsChange:
                tableUpdates.OnBlindsChange((ChannelResponse)response.data);
                break;

            case ServerChannelEventType.SubRoomRebuyChips:
                tableUpdates.onRebuyMessage((ChannelResponse)response.data);
                break;

            case ServerChannelEventType.GameplayUserWon:
                // The won, lost and tournament-over cases behave like the others; the local
                // variable only names the cast result.
                ChannelResponse userWonResponse = (ChannelResponse)response.data;
                tableUpdates.onUserGameWon(userWonResponse);
                break;

            case ServerChannelEventType.GameplayUserLost:
                ChannelResponse userLostResponse = (ChannelResponse)response.data;
                tableUpdates.onUserGameLost(userLostResponse);
                break;

            case ServerChannelEventType.GameplayTournamentOver:
                ChannelResponse tournamentOverResponse = (ChannelResponse)response.data;
                tableUpdates.onTournamentOver(tournamentOverResponse);
                break;

            // The big blind bet is applied as a general state update first and only then given to
            // OnBigBlindBet, so that handler runs after the table state includes the bet.
            case ServerChannelEventType.GameplayBigBlindBet:
                tableUpdates.onGameplayUpdateState( (ChannelResponse)response.data , response.eventType);
                tableUpdates.OnBigBlindBet((ChannelResponse)response.data);
                break;

            //Gameplay update events
            case ServerChannelEventType.GameplayJoin:
            // These event types share one handler; eventType is passed along so
            // onGameplayUpdateState can tell them apart.
            case ServerChannelEventType.GameplayLeave:
            case ServerChannelEventType.GameplayCurrentChair:
            case ServerChannelEventType.GameplaySmallBlindBet:
            case ServerChannelEventType.GameplayStartHand:

		    case ServerChannelEventType.GameplayRestartHand:

            case ServerChannelEventType.GameplayPlayerAction:
            case ServerChannelEventType.GameplayHoleCards:
            case ServerChannelEventType.UpdateGameplayState:


                tableUpdates.onGameplayUpdateState( (ChannelResponse)response.data, response.eventType);
                break;
                
            // A timeout does not pass through onGameplayUpdateState; its own handler receives only
            // the data, without the event type.
            case ServerChannelEventType.GameplayTimedout:

                tableUpdates.onGameplayTimedout((ChannelResponse)response.data);
                break;


            case ServerChannelEventType.JoinSubRoomReply:
                tableUpdates.onSubRoomJoin((ChannelResponse)response.data);
                break;

            // Both normal and tournament sub-room lists go to the same handler, which gets no
            // event type to tell them apart.
            case ServerChannelEventType.RoomInfoSubRoom:

                tableUpdates.onSubRoomsListReceived((ChannelResponse)response.data);

                break;

            case ServerChannelEventType.RoomInfoTournamentSubRoom:

                tableUpdates.onSubRoomsListReceived((ChannelResponse)response.data);

                break;



            // Unlisted event types, including any new ones, are ignored.
            default:

                break;

        }
    }

}
