/*
 * Renders one seat. When the chair is empty it hides the seat's details. Otherwise it colours the
 * overlay from the chair state, shows the details object, and passes the data on to
 * ChairDetailsView. The details object appears through a join animation when the message reports
 * this seat joining. Awake fetches both components from chairDetailsViewObject and copies the
 * details rect transform into chairRectTr, which ChairsRectTransformView reads to locate the seat.
 */
using UnityEngine;

public class ChairView : MonoBehaviour {

    public GameObject chairDetailsViewObject;
    [HideInInspector] public RectTransform chairRectTr;
    [SerializeField] public ChairOverlayColorView chairOverlayColorView;

    private ChairDetailsView chairDetailsView;
    private ChairDetailsAnimationController chairDetailsAnimatorController;

    private void Awake () {
        chairDetailsView = chairDetailsViewObject.GetComponent<ChairDetailsView>();
        chairRectTr = chairDetailsView.chairRectTr;
        chairDetailsAnimatorController = chairDetailsViewObject.GetComponent<ChairDetailsAnimationController> ();
    }

    public void RenderChairView (ChairsRenderingData chairsRenderingData, int chairIndex, Chair chair) {
        if (chair == null)  {
            chairDetailsViewObject.SetActive (false);
        } else {
            RenderDetailsChairView(chairsRenderingData, chairIndex, chair);
        }
    }

    private void RenderDetailsChairView (ChairsRenderingData chairsRenderingData, int chairIndex, Chair chair) {
        chairOverlayColorView.render(chair.chairState);
        
        var messageType = chairsRenderingData.messageType;
        var joinChairIndex = chairsRenderingData.joinChairIndex;
        // When the join animation does not run, the object is simply activated.
        if(hasCurrentChairJoined(messageType, joinChairIndex, chairIndex)) {
            chairDetailsAnimatorController.showChairJoinAnimation(chairDetailsViewObject);
        } else {
            chairDetailsViewObject.SetActive (true);
        }
        // Details are rendered in both cases, after the object is shown or handed to the join
        // animation.
        chairDetailsView.RenderChairDetails (chairsRenderingData, chairIndex, chair);
    }

    /// <summary>
    /// chairIndex here is the list position ChairsView passes, which matches the reordered
    /// joinChairIndex from ChairsRenderingData.
    /// </summary>
    private bool hasCurrentChairJoined(string messageType, int? joinChairIndex, int chairIndex) {
        return
            messageType != null
            && messageType == "join" && joinChairIndex.HasValue
            && joinChairIndex.Value == chairIndex;
    }

    private bool hasCurrentChairLeft(string messageType, int? leaveChairIndex, int chairIndex) {
        return
            messageType != null
            && messageType == "leave" && leaveChairIndex.HasValue
            && leaveChairIndex.Value == chairIndex;
    }
}
