/*
 * Two seconds after start, plays a DOTween sequence that rotates two leaf transforms back to zero
 * and moves both to fixed local positions.
 */
using UnityEngine;
using DG.Tweening;

public class TestingScript : MonoBehaviour {

	public Transform leftLeaf;
	public Transform RightLeaf;

	// Use this for initialization
	void Start () {
		
		// Invoke finds StartAnimation by its name string.
		Invoke ("StartAnimation", 2.0f);
	}

	void StartAnimation(){
		Vector3 unSelectRotation = new Vector3 (0f, 0f, 0f);
		Vector3 selectRotation = new Vector3 (75f, -10f, 0f);
		Vector3 selectRotation1 = new Vector3 (-75f, -10f, 0f);
		// Any earlier sequence is killed before a new one is built, so two runs never animate the
		// leaves at once.
		seq.Kill ();
		seq = DOTween.Sequence ();
		// The left rotation runs from 0 to 0.5s. The right rotation is appended after it, and both
		// moves join that second step, so all three run from 0.5 to 1.0s. The linear ease applies
		// to the whole sequence.
		seq.Append (leftLeaf.DOLocalRotate (unSelectRotation,0.5f))
			.Append (RightLeaf.DOLocalRotate (unSelectRotation,0.5f))
			.Join (leftLeaf.DOLocalMove (selectRotation,0.5f, false))
			.Join (RightLeaf.DOLocalMove (selectRotation1,0.5f, false)).SetEase(Ease.Linear);
	}



	private Sequence seq;
}
