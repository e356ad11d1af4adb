/*
 * Declares an empty class that has only a default constructor.
 */
using UnityEngine;

public class FacebookUpdates {

	public FacebookUpdates () {
	}
}
