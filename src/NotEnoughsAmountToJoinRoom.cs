using System.Collections.Generic;

/// <summary>
/// What the not-enough popup shows: the IAPs recommended to make up the chips or golds the player
/// lacks, and which screen asked for them.
/// </summary>
public class NotEnoughsAmountToJoinRoom {
    public enum IAPType {
        CHIPS_IAP,
        GOLDS_IAP
    }

    public enum NotEnoughScreenType {
        NOT_ENOUGH_FOR_ROOM_ENTRY,
        NOT_ENOUGH_FOR_GAMEPLAY_REBUY,
        NOT_ENOUGH_FOR_SLOT_MACHINE,
        NOT_ENOUGH_FOR_FORTUNE_WHEEL
    }

    public long currentChipsAmount;
    public long BuyInOrRequiredGolds;
    public List<IAPModel> recommendedIAPs;
    public IAPType iapType;
    public NotEnoughScreenType notEnoughScreenType;

    public NotEnoughsAmountToJoinRoom (long currentChipsAmount, long BuyInOrRequiredGolds, List<IAPModel> iapModels, IAPType iapType, NotEnoughScreenType screenType) {
        this.currentChipsAmount = currentChipsAmount;
        this.BuyInOrRequiredGolds = BuyInOrRequiredGolds;
        this.recommendedIAPs = iapModels;
        this.iapType = iapType;
        this.notEnoughScreenType = screenType;
    }
}
