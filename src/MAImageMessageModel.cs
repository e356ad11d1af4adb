/*
 * Holds one DeltaDNA Engagement, set once through the constructor.
 */
using UnityEngine;
using DeltaDNA;

public class MAImageMessageModel
{
	public Engagement engagement;

	public MAImageMessageModel (Engagement engagement)
	{
		this.engagement = engagement;
	}
}
