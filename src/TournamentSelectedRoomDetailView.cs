/*
 * Renders a tournament room's name, stakes and table speed, activating itself first, then toggles
 * prize rows by place. Stakes join buy-in and gold requirement with " / ", adding a Gold or Golds
 * word only when isGolds is set and the requirement is positive. Chip and gold prizes are
 * formatted by NumberWithSuffix, and a place whose prize is zero or less has its row or area
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentSelectedRoomDetailView : MonoBehaviour {

	public Text roomNameText;
	public Text roomStakesText;
	public Text roomSpeedText;

	public Text[] priceChipsValue;
	public Text[] priceGoldValue;
	public GameObject[] priceChipsArea;
	public GameObject[] priceGoldArea;

	public GameObject[] priceSet;

	public void renderTournamentRoomDetailView (TournamentRoomModel tournamentRoomModel, bool isGolds)
	{
		if(tournamentRoomModel == null)
		{
			return;
		}
		// Activation comes only after the null check, so a null model leaves the view hidden or as
		// it was.
		this.gameObject.SetActive (true);
		RenderTextView(roomNameText, tournamentRoomModel.name);
		if (tournamentRoomModel.buyIn.HasValue && tournamentRoomModel.goldsRequired.HasValue)
		{
			// With isGolds true, buyIn 500 and goldsRequired 2, this gives "$", formatted 500, " /
			// ", formatted 2 and " Golds"; a requirement of 0 falls to the buy-in-only branch.
			if (isGolds && tournamentRoomModel.goldsRequired.Value > 0) {
				RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value) + " / " + NumberWithAlphabet.Format(tournamentRoomModel.goldsRequired.Value) + goldString(tournamentRoomModel.goldsRequired.Value));
			} else if(tournamentRoomModel.goldsRequired.Value == 0){
				RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value));
			}else{
				RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value) + " / " + NumberWithAlphabet.Format(tournamentRoomModel.goldsRequired.Value));
			}
		}
		else if (tournamentRoomModel.buyIn.HasValue && !tournamentRoomModel.goldsRequired.HasValue)
		{
			RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value));
		}
		else
		{
			RenderTextView(roomStakesText, null);
		}
		RenderTextView(roomSpeedText, tournamentRoomModel.tableSpeed);

		//tournament Prize Money
		renderPriceList (tournamentRoomModel);
	}

	/// <summary>
	/// A null chip list returns early, so the gold areas also keep their previous state.
	/// </summary>
	void renderPriceList (TournamentRoomModel tournamentRoomModel){
		if (tournamentRoomModel == null) {
			return;
		}
		if (tournamentRoomModel.winnersValues == null) {
			return;
		}
		// priceSet and priceChipsValue need an entry for every index in winnersValues; rows past
		// the list's count are left as they were.
		for (int i = 0; i < tournamentRoomModel.winnersValues.Count; i++) {
			if (tournamentRoomModel.winnersValues [i] > 0) {
				priceSet [i].SetActive (true);
				RenderTextView(priceChipsValue [i], "$" + NumberWithSuffix.Format(tournamentRoomModel.winnersValues [i]));
			} else {
				priceSet [i].SetActive (false);
			}
		}
		// Without a gold list every gold area is hidden, while the chip rows stay as rendered
		// above.
		if (tournamentRoomModel.winnersGolds == null) {
			foreach (GameObject priceGold in priceGoldArea) {
				priceGold.SetActive (false);
			}
			return;
		}
		for (int j = 0; j < tournamentRoomModel.winnersGolds.Count; j++) {
			if (tournamentRoomModel.winnersGolds [j] > 0) {
				priceGoldArea [j].SetActive (true);
				RenderTextView(priceGoldValue [j], NumberWithSuffix.Format(tournamentRoomModel.winnersGolds [j]));
			} else {
				priceGoldArea [j].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Called by SelectedRoomInfoPanelView; Unity does not call this lowercase name itself.
	/// </summary>
	public void onDisable ()
	{
		this.gameObject.SetActive (false);
	}

	private void RenderTextView (Text text, string message)
	{
		try
		{
			TextView.Render(text, message);

		}
		catch (NullTextLabelException)
		{
		}
	}

	private string goldString(long value){
		if (value == 1) {
			return " Gold";
		}
		return " Golds";
	}

}
