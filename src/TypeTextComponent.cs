using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a Text's content out one character at a time on the frame loop. TypeTextComponentUtility
/// is its front end: it adds this component to a Text on demand.
/// </summary>
public class TypeTextComponent : MonoBehaviour
{
	public delegate void OnComplete();

	private Text label;
	private string fullText = "";
	private float speed;
	private float elapsed;
	private bool isTyping;
	private OnComplete onComplete;

	/// <summary>
	/// Clears the label and starts typing text, one character every speed seconds; a speed of 0
	/// or less shows it all on the next frame. Typing a new text replaces the one in progress.
	/// </summary>
	public void SetText(string text, float speed)
	{
		// Read here, not in Awake: the utility calls this right after adding the component.
		label = GetComponent<Text>();
		fullText = text ?? "";
		this.speed = speed;
		elapsed = 0f;
		isTyping = true;
		label.text = "";
	}

	/// <summary>
	/// Called once when the whole text shows, whether typed out or skipped. The utility attaches it
	/// after SetText, which is why completion is only ever reported from Update or SkipTypeText.
	/// </summary>
	public void SetOnComplete(OnComplete onComplete)
	{
		this.onComplete = onComplete;
	}

	/// <summary>
	/// True while part of the text is still to be typed.
	/// </summary>
	public bool IsSkippable()
	{
		return isTyping;
	}

	/// <summary>
	/// Shows the whole text at once and completes.
	/// </summary>
	public void SkipTypeText()
	{
		if (!isTyping)
		{
			return;
		}
		label.text = fullText;
		complete();
	}

	void Update()
	{
		if (!isTyping)
		{
			return;
		}
		elapsed += Time.deltaTime;
		int shownCharacters = fullText.Length;
		if (speed > 0f)
		{
			shownCharacters = Mathf.Min(fullText.Length, (int)(elapsed / speed));
		}
		label.text = fullText.Substring(0, shownCharacters);
		if (shownCharacters == fullText.Length)
		{
			complete();
		}
	}

	private void complete()
	{
		isTyping = false;
		// Cleared before the call, so a callback that types a new text keeps its own callback.
		OnComplete callback = onComplete;
		onComplete = null;
		if (callback != null)
		{
			callback();
		}
	}
}
