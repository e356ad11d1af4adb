/*
 * Adds extension methods on UI Text that drive a typewriter component on the same object: start
 * typing with a speed and completion callback, ask whether typing can be skipped, or skip it.
 */
using UnityEngine.UI;

public static class TypeTextComponentUtility
{
	public static void TypeText(this Text label, string text, float speed = 0.05f, TypeTextComponent.OnComplete onComplete = null)
	{
		TypeTextComponent typeText = label.GetComponent<TypeTextComponent>();
		// Each method adds the component when it is missing, so callers never need to set one up
		// beforehand.
		if (typeText == null)
		{
			typeText = label.gameObject.AddComponent<TypeTextComponent>();
		}
		typeText.SetText(text, speed);
		typeText.SetOnComplete(onComplete);
	}

	public static bool IsSkippable(this Text label)
	{
		TypeTextComponent typeText = label.GetComponent<TypeTextComponent>();
		if (typeText == null)
		{
			typeText = label.gameObject.AddComponent<TypeTextComponent>();
		}
		return typeText.IsSkippable();
	}

	public static void SkipTypeText(this Text label)
	{
		TypeTextComponent typeText = label.GetComponent<TypeTextComponent>();
		if (typeText == null)
		{
			typeText = label.gameObject.AddComponent<TypeTextComponent>();
		}
		typeText.SkipTypeText();
	}
}
