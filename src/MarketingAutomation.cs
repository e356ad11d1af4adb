using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;


/// <summary>
/// Buffers marketing events and sends them once the analytics SDK is ready; also restarts SDKs per
/// user.
/// </summary>
public class MarketingAutomation : MonoBehaviour
{

	GoogleAnalyticsV4 gaV4;
	public static MarketingAutomation instance;
	UserProfileDelegate userProfileDelegate;
	MarketingAutomationDelegate marketingAutomationDelegate;
	MAGameParametersDelegate maGameParametersDelegate;

	private Queue<MarketingAutomationEvent> marketingAutomationEventsQueue;
	private string currentUserId;
	// Use this for initialization
	void Awake ()
	{
		// Only the first instance keeps the GA tracker; later ones are destroyed.
		if( instance == null ) {

			gaV4 = GameObject.FindGameObjectWithTag( "GA" ).GetComponent<GoogleAnalyticsV4>();
			instance = this;

		} else if( instance != this ) {

			Destroy( gameObject );

		}
		DontDestroyOnLoad( gameObject );
	}

	void OnEnable()
	{
		marketingAutomationDelegate = new MarketingAutomationDelegate( onMarketingAutomationEvent );
		userProfileDelegate = new UserProfileDelegate( onUserProfileUpdate );
		PubSub.Subscribe( PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationDelegate );
		PubSub.Subscribe( PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate );
		maGameParametersDelegate = new MAGameParametersDelegate( onMAGameParameters );
		PubSub.Subscribe( PubSubSubscriptionsType.MA_GAME_PARAMETERS, maGameParametersDelegate );
	}

	void OnDisable()
	{
		PubSub.Unsubscribe( PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationDelegate );
		PubSub.Unsubscribe( PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate );
		PubSub.Unsubscribe( PubSubSubscriptionsType.MA_GAME_PARAMETERS, maGameParametersDelegate );
	}

	// Update is called once per frame
	void Update ()
	{
		// Sends at most one event per frame and holds everything until DeltaDNA reports it has
		// initialised.
		if( marketingAutomationEventsQueue != null && marketingAutomationEventsQueue.Count > 0 && DeltaDNAController.instance.hasInitliazed() ) {
			MarketingAutomationEvent marketingAutomationEvent = marketingAutomationEventsQueue.Dequeue();
			DeltaDNAEventProcessor.processEvent( marketingAutomationEvent );
			GAEventProcessor.instance.processEvent( marketingAutomationEvent );
		}
	}

	public void onMarketingAutomationEvent( MarketingAutomationEvent marketingAutomationEvent )
	{
		// The queue is created lazily, so events posted before any profile update are still kept.
		if ( marketingAutomationEventsQueue == null ) {
			marketingAutomationEventsQueue = new Queue<MarketingAutomationEvent>();
		}
		marketingAutomationEventsQueue.Enqueue( marketingAutomationEvent );
	}

	/// <summary>
	/// Game parameters of an engagement: an in-app offer ("offerData") goes to the offer views,
	/// which show it on the lobby.
	/// </summary>
	public void onMAGameParameters( MAGameParametersModel maGameParametersModel )
	{
		JToken offerData = JObject.Parse( maGameParametersModel.gameParametersJSON )[ "offerData" ];
		if ( offerData != null ) {
			PopUpUpdates.BroadcastInAppMessageOfferView( offerData.ToObject<InAppOfferModel>() );
		}
	}

	public void onUserProfileUpdate( UserProfile profile )
	{
		//if profile is null or no user id into it, return
		if ( profile == null || profile.userId == null || profile.alias == null ) {
			return;
		}

		//if its first time openning, do all the start configuration in each SDK that needed
		//if userid changed, reload all the config of each SDK.
		if ( currentUserId != null && currentUserId != profile.userId ) {
			DeltaDNAController.instance.StopSDK();
			AppsFlyerController.instance.StopSDK();
		}
		DeltaDNAController.instance.StartSDK( profile.userId );
		AppsFlyerController.instance.StartSDK( profile.userId );


		// A user switch while already logged in to Facebook re-reports the login for the new user.
		if ( currentUserId != null && currentUserId != profile.userId && FacebookController.isLoggedIn() ) {
			GAUpdates.BroadcastFbLoginSuccessEvent();
		}

		// Set alias as UserIDOverride in GA
		if ( gaV4 != null ) {
			gaV4.SetUserIDOverride( profile.alias );
		}
		// Updated last so the comparisons above see the previous user.
		currentUserId = profile.userId;
	}

	/// <summary>
	/// Always reports push notifications as disabled.
	/// </summary>
	public static bool isNotificationEnabled()
	{
		return false;

	}
	public static void EnablePushNotifications()
	{

	}

	public static void DisablePushNotifcations()
	{

	}


}
