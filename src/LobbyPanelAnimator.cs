/*
 * Runs the lobby entrance animation once and switches between the lobby view and the game-rooms
 * view. On a flagged start, it offsets the header and footer, shrinks the icons and blocks input,
 * then animates the icons. Header and footer then slide back, and the dynamic message view is
 * enabled when the footer tween finishes. Input is unblocked at the very end. Other starts only
 * enable the dynamic message view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LobbyPanelAnimator : MonoBehaviour {
	public RectTransform lobbyHeaderAreaRecttransform;
	public RectTransform footerAreaRecttransform;
	public RectTransform lobbyViewRecttransform;
	public RectTransform lobbyGamesViewRect;
	public RectTransform lobbyRoomsRectTransform;
	public CanvasGroup lobbyViewCanvasGroup;
	public CanvasGroup footerCanvasGroup;
	public DynamicMessageView dynamicMessageView;
	public LobbyGamesViewAnimator lobbyGamesViewAnimator;

	Sequence seq;

	void Start () {
		if (AnimationManager.instance.isLobbyViewAnimation) {
			Init ();
			lobbyGamesViewAnimator.AnimateLobbyGamesIcons (onAnimateHeaderAndFooterArea);
			// Clearing the flag makes later starts skip the entrance unless the flag is set again.
			AnimationManager.instance.isLobbyViewAnimation = false;
		} else {
			dynamicMessageView.Enable ();
		}
	}

	void Init()
	{
		lobbyHeaderAreaRecttransform.anchoredPosition = new Vector2 (0f, 130f);
		footerAreaRecttransform.anchoredPosition = new Vector2 (0f, -(175f));
		lobbyGamesViewAnimator.Init ();
		onEnableorDisableCanvasGroups (false);
	}

	public void onAnimateHeaderAndFooterArea()
	{
		seq.Kill (false);
		seq = DOTween.Sequence ();
		seq.Append (lobbyHeaderAreaRecttransform.DOAnchorPos (Vector2.zero, 0.5f).SetEase (Ease.InOutSine))
			.Join(footerAreaRecttransform.DOAnchorPos (Vector2.zero, 0.5f).OnComplete(dynamicMessageView.Enable)).SetEase(Ease.InOutSine).OnComplete (() => {
				onEnableorDisableCanvasGroups(true);
		});
	}

	void onEnableorDisableCanvasGroups(bool istrue)
	{
		lobbyViewCanvasGroup.blocksRaycasts = istrue;
		footerCanvasGroup.blocksRaycasts = istrue;
	}

	public void onSelectAnimateGamesRoomView()
	{
		MainUpdates.instance.mainModel.isLobbyView = false;
		onSetCanvasGroup(lobbyViewRecttransform,false);
		onSetCanvasGroup(footerAreaRecttransform,false);
		onSetCanvasGroup(lobbyRoomsRectTransform,true);
	}

	public void onSetCanvasGroup(RectTransform rectTr,bool isState)
	{
		CanvasGroup cG = rectTr.GetComponent<CanvasGroup>();
		// Convert.ToSingle maps true to 1 and false to 0, so a group is either fully visible and
		// clickable or invisible and ignoring input.
		cG.alpha = System.Convert.ToSingle(isState);
		cG.blocksRaycasts = isState;
	}

	public void onGamesRoomViewBackPressed(TweenCallback action)
	{
		
	}

	public void onBackAnimateGamesRoomView()
	{
		MainUpdates.instance.mainModel.isLobbyView = true;
		onSetCanvasGroup(lobbyRoomsRectTransform,false);
		onSetCanvasGroup(lobbyViewRecttransform,true);
		onSetCanvasGroup(footerAreaRecttransform,true);
	}
}
