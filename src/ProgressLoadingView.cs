/*
 * Keeps one progress-loader view alive across scene loads and passes show or hide events to its
 * panel. The subscription handler only stores the event, and Update applies it on a later frame.
 */
using UnityEngine;
using System;

public class ProgressLoadingView : MonoBehaviour
{
    public ProgressLoadingPanelView progressLoadingPanelView;

    private ProgressLoadingDelegate progressLoadingDelegate;
    public static ProgressLoadingView instance;
    private ProgressLoadingEvent lastProgressLoadingEvent;

    void Awake()
    {
        // The first instance survives scene changes; any later copy destroys its own game object.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void OnEnable()
    {
        progressLoadingDelegate = new ProgressLoadingDelegate(onProgressLoadingUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.PROGRESS_LOADING, progressLoadingDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.PROGRESS_LOADING, progressLoadingDelegate);
    }

    public void onProgressLoadingUpdate(ProgressLoadingEvent progressLoadingEvent)
    {
        lastProgressLoadingEvent = progressLoadingEvent;
    }

    void Update()
    {
        // Only the most recent stored event is applied, because a newer event overwrites an older
        // one that has not yet been rendered.
        if (lastProgressLoadingEvent != null)
        {
            progressLoadingPanelView.renderProgressLoadingEvent(lastProgressLoadingEvent);
            lastProgressLoadingEvent = null;
        }
    }
}
