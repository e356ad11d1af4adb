/*
 * Lobby games panel that holds references to the tournaments and cash games listeners, the content
 * view and the scroll rect. On Awake it caches its own RectTransform and asks the content view to
 * run its iPad layout check.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LobbyGamesView : MonoBehaviour
{
    public LobbyTournamentsButtonListener lobbyTournamentsButtonListener;
    public LobbyCashGamesButtonListener lobbyCashGamesButtonListener;
    public LobbyGamesContentView lobbyGamesContentView;
    public ScrollRect gamesViewScrollRect;

    private RectTransform lobbyGamesViewRect;
    private Vector2 lobbyGamesViewRectStartPosition = Vector2.zero;
    private Vector2 lobbyGamesViewRectEndPosition = new Vector2(210, 0);
    private Sequence seq;

    void Awake()
    {
		lobbyGamesViewRect = this.GetComponent<RectTransform>();
        // Runs in Awake, so the check happens before any Start method on the scene's components.
        lobbyGamesContentView.OnCheckLobbyInIPad();
    }
}
