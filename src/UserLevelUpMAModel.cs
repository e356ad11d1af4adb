/*
 * Builds a DeltaDNA levelUp event for a level and also keeps that level number.
 */
using DeltaDNA;
using UnityEngine;


public class UserLevelUpMAModel {
    public GameEvent gameEvent;
    public long currentLevel;

    public UserLevelUpMAModel(long currentLevel){
        this.currentLevel = currentLevel;
        gameEvent = new GameEvent("levelUp");
        gameEvent.AddParam("userLevel",currentLevel);
        // The name is "LEVEL " followed by the number, so level 5 gives "LEVEL 5".
        gameEvent.AddParam("levelUpName","LEVEL "+currentLevel);
    }
}
