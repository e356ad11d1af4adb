/*
 * Wraps a game-parameters JSON string, kept unparsed, as passed to the constructor.
 */
using UnityEngine;
using Newtonsoft.Json;
using DeltaDNA;

public class MAGameParametersModel
{
	public string gameParametersJSON;

	public MAGameParametersModel (string gameParametersJSON)
	{
		this.gameParametersJSON = gameParametersJSON;
	}
}
