/*
 * Cycles the text label through a random quote on a timer driven by Update. enableQuotes fills the
 * pool and has to run before the first timer tick reads it, which SplashView does in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashPanelConnectingView : MonoBehaviour {

	public Text pokerQuotesText;

	private string[] quoteArray;
	public float period = 7.0f;
	private float nextActionTime = 0.0f;


	public SplashPanelConnectingView () {
	}

	void Update() {
		// nextActionTime steps through 0, 7, 14 and so on by period. With the default of 7, a new
		// quote is picked each time Time.time passes the next step, and the first pick happens on
		// the first frame after time zero.
		if (Time.time > nextActionTime ) {
			nextActionTime += period;
			// The integer overload of Random.Range excludes its upper bound, so the index lies
			// between 0 and Length minus 1. The same quote can come up twice in a row.
			this.pokerQuotesText.text = quoteArray[Random.Range (0, quoteArray.Length)];
		}
	}
		
	public void updateConnectionStatus(NetworkConnectionState connectionState) {
		
	}

	public void enableQuotes() {
		// The array is rebuilt on every call. Its order has no effect, because quotes are drawn at
		// random.
		quoteArray = new string[] {"The probability of hitting Full House is 0.17", 
			"Poker is fun, when you play with Friends.", 
			"The only difference between a winner and a loser is character.", 
			"Poker is just like life, to make big, play big.",
			"The safest way to double your money is to fold it over once and put it in your pocket", 
			"The champion writes his own win", 
			"In Poker, you play the player and not the cards", 
			"Refer your friends and earn FREE chips", 
			"Login with Facebook to play across multiple devices with same account",
			"The best part about poker is that there is no downside", 
			"The probability of getting Royal Flush is 0.00015", 
			"Poker is a mathematical game, and it’s a game of incomplete information", 
			"A tip for playing Poker, AVOID TILT", 
			"Don't let your Emotions decide your game",
			"Your opponents will use your emotions against you, but only if you let them", 
			"Don't make the mistake of expecting to win every time you play", 
			"Don't bluff, always have strategy", 
			"Fold every now and then",
			"Catch others who are bluffing", 
			"Read other players and then play your hand", 
			"Don't play to impress, play to win", 
			"Life is like Poker, to win big, play big",
			"In Poker you should minimize the losses and maximize the gains"
		};

	}

}
