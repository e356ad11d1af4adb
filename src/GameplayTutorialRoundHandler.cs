using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 0414

public class GameplayTutorialRoundHandler : MonoBehaviour
{
	public Transform[] roundsListTr;

	public CanvasGroup[] roundsListCanvasGroup;

	public Image[] roundListCheckBox;

	public GameplayTutorialHandler gameplayTutorialHandler;

	private Sequence roundObjShowSeq;

	private int counter;

	private bool isRoundInfoComplete;

	//Shows round info one by one for all rounds
	public void showRoundInfo()
	{
		// The running sequence is killed first so two tweens never drive the prompts at once.
		roundObjShowSeq.Kill();
		roundObjShowSeq = DOTween.Sequence();
		// Prompts appear one at a time in array order, each taking 0.7 s plus a 0.5 s gap. With
		// four prompts that is 4×0.7 + 3×0.5 = 4.3 s before onRoundInfoComplete.
		roundObjShowSeq.Append(roundsListTr[counter].DOScale(Vector3.one, .7f)).SetEase(Ease.InOutSine).OnComplete(onAnimComplete);
	}

	//once anim for one prompt is over, set scale of round prompt and call to show round info after a delay
	private void onAnimComplete()
	{
		if (counter < roundsListTr.Length - 1)
		{          
		    counter++;
		    Invoke("showRoundInfo", .5f);
	    }
	    else
	    {
		    gameplayTutorialHandler.onRoundInfoComplete();
		    isRoundInfoComplete = true;
		    // The counter is reset so it can be reused to pick check boxes for completed rounds.
		    counter = 0;
	    }
	}

	public void onHighLightCurrentRunningRoundANdCheckRoundCompleteOrNot(GameplayTutorialEntity entity)
	{
		// Highlights and check marks are ignored until the intro animation has played through.
		if (isRoundInfoComplete)
		{
			// Both arrays need at least four entries, ordered preflop, flop, turn, river.
			onCheckRoundHighlight(entity);
			onCheckRoundComplete(entity);
		}
	}

	//checks whether current round is preflop or flop or turn or river and highlight round accordingly
	private void onCheckRoundHighlight(GameplayTutorialEntity entity)
	{
		//round prompts
		roundsListTr[0].localScale = entity.isPreflopRound ? Vector3.one * 1.2f : Vector3.one;
		roundsListTr[1].localScale = entity.isFlopRound ? Vector3.one * 1.2f : Vector3.one;
		roundsListTr[2].localScale = entity.isTurnRound ? Vector3.one * 1.2f : Vector3.one;
		roundsListTr[3].localScale = entity.isRiverRound ? Vector3.one * 1.2f : Vector3.one;

		// The active round is drawn at full alpha and 1.2× scale. The others get half alpha and
		// normal scale.
		roundsListCanvasGroup[0].alpha = entity.isPreflopRound ? 1 : 0.5f;
		roundsListCanvasGroup[1].alpha = entity.isFlopRound ? 1 : 0.5f;
		roundsListCanvasGroup[2].alpha = entity.isTurnRound ? 1 : 0.5f;
		roundsListCanvasGroup[3].alpha = entity.isRiverRound ? 1 : 0.5f;
	}

	//check whether current round has finished or not. If finished then call for animation to show check mark from 0% to 100%
	private void onCheckRoundComplete(GameplayTutorialEntity entity)
	{
		if (entity.isRoundComplete)
		{
			// The counter moves one step per completed round, so check boxes fill in array order
			// whichever round flag is set.
			onAnimateCheckBoxAfterRoundComplete(roundListCheckBox[counter]);
			counter++;
		}
	}

	//animate check box
	private void onAnimateCheckBoxAfterRoundComplete(Image imageCheckBox)
	{
		roundObjShowSeq.Kill();
		roundObjShowSeq = DOTween.Sequence();
		roundObjShowSeq.Append(imageCheckBox.DOFillAmount(1, .7f)).SetEase(Ease.InOutSine);
	}
}
