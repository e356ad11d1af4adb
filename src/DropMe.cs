using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
#if UNITY_EDITOR
using UnityEditor.SceneManagement;
#endif

public class DropMe : MonoBehaviour, IDropHandler {
    public Image receivingImage;

    private CanvasGroup canvasgroup;   

    void Awake ()
	{
        canvasgroup = receivingImage.GetComponent<CanvasGroup>();
        canvasgroup.alpha = 0;
	}

	#region IDropHandler implementation

	public void OnDrop (PointerEventData data)
	{
        if (receivingImage == null)
            return;

        Sprite dropPSprite = GetDropSprite(data);
        if (dropPSprite != null)
        {
            canvasgroup.alpha = 1;
            receivingImage.transform.localScale = Vector3.zero;
            receivingImage.overrideSprite = dropPSprite;

            receivingImage.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);

            data.pointerDrag.GetComponent<Image>().enabled = false;

        }        
    }
    #endregion
    
   

    void OnDropCompleted()
	{       
        canvasgroup.alpha = 0;
        receivingImage.transform.localScale = Vector3.one;
    }

    private Sprite GetDropSprite(PointerEventData data)
	{
		var originalObj = data.pointerDrag;
		if (originalObj == null)
			return null;

		var dragMe = originalObj.GetComponent<DragMe>();
		if (dragMe == null)
			return null;

        var srcImage = originalObj.GetComponent<Image>();
		if (srcImage == null)
			return null;

		return srcImage.sprite;
	}

}
