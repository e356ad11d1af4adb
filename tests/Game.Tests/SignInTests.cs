/*
 * Checks sign-in through the GameServer log and the live connection. A fresh install becomes a
 * guest whose token is saved and reused on the next connect. An expired token is refused, replaced
 * with a new guest token, and the new token is used. The helpers count log lines containing a text
 * under the log's lock.
 */
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SignInTests
{
    static int ServerLinesWith(string text)
    {
        lock (GameServer.lines) return GameServer.lines.Count(l => l.Contains(text));
    }

    static bool SignedIn(string token)
    {
        // Sign-in counts only when the server logged a connect with that token and the connection
        // is still alive.
        return ServerLinesWith("connect, token " + token) > 0 && PhoenixConnectionManager.instance.isAlive();
    }

    /// <summary>Each sign-in ends with the lobby data; waiting for it keeps it from landing in the next test.</summary>
    static bool LobbyInfoCame(int before)
    {
        return ServerLinesWith("\"event\":\"success:get_lobby_info\"") > before;
    }

    [Fact]
    public void NewPlayerBecomesAGuestAndLaterSignsInWithTheSavedToken()
    {
        Engine.Boot();
        Assert.NotNull(Engine.FirstToken);
        Assert.Equal(AuthTokenType.GUEST, Engine.FirstToken.tokenType);
        Assert.True(ServerLinesWith("connect, token " + Engine.FirstToken.token) > 0);
        Assert.Equal(SceneConstants.HOME_SCENE, SceneManager.GetActiveScene().name);
        // The guest token must be stored under the guest key for later launches.
        Assert.True(PlayerPrefs.HasKey(PlayerPrefKeys.GUEST_AUTH_TOKEN_KEY));

        AuthToken saved = PersistantPlayerPref.instance.FetchAuthToken();
        Assert.True(Engine.Until(() => SignedIn(saved.token)));

        // Counts taken before reconnecting, so the checks below measure only what the reconnect
        // adds.
        int guestsCreated = ServerLinesWith("create_guest:reply");
        int userUpdatesJoins = ServerLinesWith("\"topic\":\"v2_0:user_updates:channel\",\"event\":\"phx_join\"");
        int lobbyInfos = ServerLinesWith("\"event\":\"success:get_lobby_info\"");
        bool connected = false;
        PhoenixSocketConnectionHandler.instance.ConnectToServer(() => connected = true);

        Assert.True(Engine.Until(() => connected && LobbyInfoCame(lobbyInfos)));
        // Reconnecting with the saved token creates no new guest and joins the user-updates
        // channel exactly once more.
        Assert.Equal(guestsCreated, ServerLinesWith("create_guest:reply"));
        Assert.Equal(userUpdatesJoins + 1, ServerLinesWith("\"topic\":\"v2_0:user_updates:channel\",\"event\":\"phx_join\""));
        Assert.Equal(saved.token, PersistantPlayerPref.instance.FetchAuthToken().token);
    }

    [Fact]
    public void AnExpiredTokenIsValidatedReplacedAndUsed()
    {
        Engine.Boot();
        // Saved as a guest token, so the connect below starts with a token the server refuses.
        PersistantPlayerPref.instance.SaveAuthToken(new AuthToken("expired-token", AuthTokenType.GUEST));
        int lobbyInfos = ServerLinesWith("\"event\":\"success:get_lobby_info\"");

        PhoenixSocketConnectionHandler.instance.ConnectToServer(null);

        Assert.True(Engine.Until(() => ServerLinesWith("refused connect with expired token") > 0));
        // The saved token changes once the client has obtained a replacement.
        Assert.True(Engine.Until(() => PersistantPlayerPref.instance.FetchAuthToken().token != "expired-token"));
        AuthToken fresh = PersistantPlayerPref.instance.FetchAuthToken();
        Assert.Equal(AuthTokenType.GUEST, fresh.tokenType);
        // The new guest token must both connect and lead to fresh lobby data.
        Assert.True(Engine.Until(() => SignedIn(fresh.token) && LobbyInfoCame(lobbyInfos)));
    }
}
