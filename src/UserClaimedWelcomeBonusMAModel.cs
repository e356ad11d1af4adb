/*
 * Builds a DeltaDNA claimedWelcomeBonus event whose one parameter is always true.
 */
using UnityEngine;
using DeltaDNA;

public class UserClaimedWelcomeBonusMAModel {
    public GameEvent gameEvent;

    public UserClaimedWelcomeBonusMAModel()
    {
        gameEvent= new GameEvent("claimedWelcomeBonus");
        gameEvent.AddParam("userClaimedWelcomeBonus", true);
    }
}
