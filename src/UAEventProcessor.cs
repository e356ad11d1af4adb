/*
 * processEvent returns at once for every event, null or not, and sends nothing.
 */
using UnityEngine;

public class UAEventProcessor
{
	public static void processEvent( MarketingAutomationEvent marketingAutomationEvent )
	{
		if ( marketingAutomationEvent == null )
			return;
	}


}
