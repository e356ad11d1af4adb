/*
 * Shows tutorial text in a speech bubble and then runs an optional action after a delay. Null or
 * empty text hides the bubble instead, but the delay and the action still happen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TutorialSpeechBubble : MonoBehaviour
{
    public TMP_Text speechBubbleText;
    public GameObject speechBubble;

    Queue<string> scripts = new Queue<string>();

    public void ShowScript(string tutorialScript, Action action = null, float actionDelay = 0f)
    {
        // Each call starts its own coroutine and none is cancelled, so with overlapping calls the
        // latest text shows, but every pending action still runs.
        StartCoroutine(showScriptAndActionWithDelay(tutorialScript, action, actionDelay));
    }

    IEnumerator showScriptAndActionWithDelay(string textToShow, Action action = null, float delay = 0f)
    {

        if (!string.IsNullOrEmpty(textToShow))
        {
            onActivateSpeechBubble();
            speechBubbleText.SetText(textToShow);
        } else
        {
            onDeactivateSpeechBubble();
        }

        yield return new WaitForSeconds(delay);

        if (action != null)
        {
            action();
        }
    }

	void onActivateSpeechBubble() {
        speechBubble.SetActive(true);
    }

    public void onDeactivateSpeechBubble() {
        speechBubble.SetActive(false);
    }
}
