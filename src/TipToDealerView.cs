/*
 * Queues tip messages for this chair and plays them one at a time. A message is kept only if the
 * sender's chair, reordered into the local seat layout, equals this controller's chair index and
 * the message has a chip amount. Update starts at most one tip animation per 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TipToDealerView : MonoBehaviour {
    public ChairIndexController chairIndexController;

    public TipToDealerPanelView tipToDealerPanelView;

    private Queue<TipDealerMessage> tipDealerMsgQueue = new Queue<TipDealerMessage>();
    
    private bool canRenderTipToDealer = true;

    void OnEnable() {
        TableView.onTipDealerMessageReceived += onTipDealerMessageReceived;
    }

    void OnDisable() {
        TableView.onTipDealerMessageReceived -= onTipDealerMessageReceived;
    }

    void Update() {
        // At most one message is dequeued per frame, and only once the 1.5 s gate reopens, so tips
        // arriving close together play in order.
        if(tipDealerMsgQueue != null && tipDealerMsgQueue.Count > 0 && canRenderTipToDealer) {
            TipDealerMessage tipDealerMessage = tipDealerMsgQueue.Dequeue();
            tipToDealerPanelView.renderTipToDealer(tipDealerMessage.fromUserAlias);
            canRenderTipToDealer = false;
            Invoke("ResetTipToDealer", 1.5f);
        }
    }

    public void onTipDealerMessageReceived(TipDealerMessage tipDealerMessage) {
        // A null result means the message maps to no seat and is dropped.
        int? reordredChairIndex = ChairReorder.reorderChairIndex(tipDealerMessage.myChairIndex, tipDealerMessage.fromChairIndex, tipDealerMessage.totalChairs);
        if(reordredChairIndex != null) {
            if(reordredChairIndex == chairIndexController.chairIndex && reordredChairIndex != null && tipDealerMessage.chips != null) {
                tipDealerMsgQueue.Enqueue(tipDealerMessage);
            }
        }
    }

    private void ResetTipToDealer() {
        canRenderTipToDealer = true;
    }


}
