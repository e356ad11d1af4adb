/*
 * Fills one shared room detail panel for either a cash game or a tournament, prefixing stakes with
 * "Stakes : " and speed with "Table Speed : ". The cash render writes name, stakes and speed, then
 * hides every prize row. The tournament render writes the same labels, then shows one prize row
 * for each positive chip prize and one gold area for each positive gold prize. Neither render
 * changes this component's own GameObject active state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedRoomDetailView : MonoBehaviour {

	public Text roomNameText;
	public Text roomStakesText;
	public Text roomSpeedText;

	/// <summary>
	/// Arrays indexed by prize place: priceSet[i] is toggled for winnersValues[i], and
	/// priceGoldArea[j] with priceGoldValue[j] serve winnersGolds[j].
	/// </summary>
	public Text[] priceChipsValue;
	public Text[] priceGoldValue;
	public GameObject[] priceChipsArea;
	public GameObject[] priceGoldArea;

	public GameObject[] priceSet;

	public void renderCashGameRoomDetailView (CashGameRoomModel cashGameRoomModel)
	{
		if(cashGameRoomModel == null)
		{
			return;
		}
		RenderTextView(roomNameText, cashGameRoomModel.name);
		if (cashGameRoomModel.minBuyIn.HasValue && cashGameRoomModel.maxBuyIn.HasValue)
		{
            // With min 100 and max 0, the max is not positive, so the label shows only "Stakes :
            // $" and the formatted min.
            if (cashGameRoomModel.maxBuyIn.HasValue && cashGameRoomModel.maxBuyIn.Value > 0)
            {
                RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value) + "/" + "$" + NumberWithAlphabet.Format(cashGameRoomModel.maxBuyIn.Value));
            }
            else
            {
                RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value));
            }
		}
		else if (cashGameRoomModel.minBuyIn.HasValue && !cashGameRoomModel.maxBuyIn.HasValue)
		{
			RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value));
		}
		else
		{
			RenderTextView(roomStakesText, null);
		}
        // A null tableSpeed concatenates as an empty string, leaving just "Table Speed : ".
        RenderTextView(roomSpeedText, "Table Speed : " + cashGameRoomModel.tableSpeed);

		// Rows hidden here are re-shown by the tournament render for positive prizes.
		for (int i = 0; i < priceSet.Length; i++) {
			priceSet [i].SetActive (false);
		}
	}

	public void renderTournamentRoomDetailView (TournamentRoomModel tournamentRoomModel, bool isGolds)
	{
		if(tournamentRoomModel == null)
		{
			return;
		}
		RenderTextView(roomNameText, tournamentRoomModel.name);
		if (tournamentRoomModel.buyIn.HasValue && tournamentRoomModel.goldsRequired.HasValue)
		{
			// With isGolds true and goldsRequired 1, the label reads "Stakes : $", buy-in, ", ", 1
			// and " Gold". A zero requirement shows the buy-in alone. With isGolds false, or a
			// negative requirement, the last branch joins both numbers with " / " and no gold
			// word.
			if (isGolds && tournamentRoomModel.goldsRequired.Value > 0) {
				RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value) + ", " + NumberWithAlphabet.Format(tournamentRoomModel.goldsRequired.Value) + goldString(tournamentRoomModel.goldsRequired.Value));
			} else if(tournamentRoomModel.goldsRequired.Value == 0){
				RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value));
			}else{
				RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value) + " / " + NumberWithAlphabet.Format(tournamentRoomModel.goldsRequired.Value));
			}
		}
		else if (tournamentRoomModel.buyIn.HasValue && !tournamentRoomModel.goldsRequired.HasValue)
		{
			RenderTextView(roomStakesText, "Stakes : $" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value));
		}
		else
		{
			RenderTextView(roomStakesText, null);
		}
		RenderTextView(roomSpeedText, "Table Speed : " + tournamentRoomModel.tableSpeed);

		//tournament Prize Money
		renderPriceList (tournamentRoomModel);
	}

	/// <summary>
	/// The arrays need at least as many entries as each winners list, or indexing throws; rows past
	/// a list's count keep their previous state.
	/// </summary>
	void renderPriceList (TournamentRoomModel tournamentRoomModel){
		if (tournamentRoomModel == null) {
			return;
		}
		// A null chip list returns before the gold areas are touched, so they also keep their
		// previous state.
		if (tournamentRoomModel.winnersValues == null) {
			return;
		}
		for (int i = 0; i < tournamentRoomModel.winnersValues.Count; i++) {
			if (tournamentRoomModel.winnersValues [i] > 0) {
				priceSet [i].SetActive (true);
				RenderTextView(priceChipsValue [i], "$" + NumberWithComma.Format(tournamentRoomModel.winnersValues [i]));
			} else {
				priceSet [i].SetActive (false);
			}
		}
		// Without a gold list every gold area is hidden, while the chip rows set above stay as
		// rendered.
		if (tournamentRoomModel.winnersGolds == null) {
			foreach (GameObject priceGold in priceGoldArea) {
				priceGold.SetActive (false);
			}
			return;
		}
		for (int j = 0; j < tournamentRoomModel.winnersGolds.Count; j++) {
			if (tournamentRoomModel.winnersGolds [j] > 0) {
				priceGoldArea [j].SetActive (true);
				RenderTextView(priceGoldValue [j], NumberWithComma.Format(tournamentRoomModel.winnersGolds [j]));
			} else {
				priceGoldArea [j].SetActive (false);
			}
		}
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

	/// <summary>
	/// Only exactly 1 is singular; 0 and every other value get " Golds".
	/// </summary>
	private string goldString(long value){
		if (value == 1) {
			return " Gold";
		}
		return " Golds";
	}
}
