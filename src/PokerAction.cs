/*
 * Interface for a poker action control that can be disabled or rendered from a possible action,
 * blinds, table context and a callback.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public interface PokerAction {
    void disableAction();
    void renderAction(PossibleAction possibleAction, NextHandBlindsModel nextHandBlindsModel, string tableTopic, SelectedRoomType roomType, string actionRequestId, UnityAction action);
}
