/*
 * Builds a DeltaDNA userChipsGoldsUpdated event that carries the user's chip and gold balances.
 */
using UnityEngine;
using DeltaDNA;


public class UserChipsGoldsMAModel
{
    public GameEvent gameEvent;

    public UserChipsGoldsMAModel(long? chips,long? golds)
    {
        gameEvent = new GameEvent("userChipsGoldsUpdated");

        // A missing balance is sent as 0, so the event cannot tell null from zero.
        long chipsValue = chips.HasValue ? chips.Value : 0;
        long goldsValue = golds.HasValue ? golds.Value : 0;
        gameEvent.AddParam("userChips",chipsValue);
        gameEvent.AddParam("userGolds",goldsValue);
    }
}
