/*
 * Instantiates a prefab loaded from a Resources path, names the clone after that path, and resets
 * its local position to zero and its scale to one. The generic overloads return the clone's
 * component of type T, which GetComponent gives as null when absent.
 */
using UnityEngine;

public class RuntimeObjectGenetor
{
	public static GameObject GenerateComponent(string componenet){
		GameObject gameObject = MonoBehaviour.Instantiate (Resources.Load(componenet)) as GameObject;
		gameObject.name = componenet;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		return gameObject;
	}
	
	public static T GenerateAndAssignComponent<T>(string name) where T : MonoBehaviour{
		GameObject gameObject = MonoBehaviour.Instantiate (Resources.Load(name)) as GameObject;
		gameObject.name = name;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		if(gameObject!=null){
			return gameObject.GetComponent<T>();
		}
		return null;
	}

	public static T GenerateAndAssignComponent<T>(string name, Transform parent) where T : MonoBehaviour{
		GameObject gameObject = MonoBehaviour.Instantiate (Resources.Load(name)) as GameObject;
		gameObject.name = name;
		// With worldPositionStays false, the clone keeps its local values under the parent, and
		// the reset below then places it at the parent's origin.
		gameObject.transform.SetParent(parent, false);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		if(gameObject!=null){
			return gameObject.GetComponent<T>();
		}
		return null;
	}
}
