/// <summary>
/// Holds a multicast delegate of tournament-stats handlers. Subscribe and Unsubscribe add or remove
/// one handler. Broadcast calls each handler in subscription order on the caller's thread, and
/// skips the call while none are registered because the field is then null.
/// </summary>
public class TournamentStatsSubscription : Subscriber<TournamentStatsDelegate, TournamentStatsModel> {

    private TournamentStatsDelegate tournamentStatsDelegates;

    public void Subscribe(TournamentStatsDelegate tournamentStatsDelegate) {
        this.tournamentStatsDelegates += tournamentStatsDelegate;
    }

    public void Unsubscribe(TournamentStatsDelegate tournamentStatsDelegate) {
        this.tournamentStatsDelegates -= tournamentStatsDelegate;
    }

    public void Broadcast(TournamentStatsModel tournamentStats) {
        if (this.tournamentStatsDelegates != null) {
            this.tournamentStatsDelegates(tournamentStats);
        }
    }
}
