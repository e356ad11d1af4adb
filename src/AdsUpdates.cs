/*
 * Supplies a default ads model, and replaces the main model's ads model with one parsed from a
 * server channel response when that response reports success.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

public class AdsUpdates : MonoBehaviour
{
    public AdsUpdates()
    {

    }

    public static AdsModel getInitialAdsModel()
    {
        AdsModel model = new AdsModel();
        // This is the default state until a server reply arrives: ads disabled and none shown yet.
        model.ads = "disabled";
        model.isAdShown = false;
        return model;
    }

    public static void updateAdsModel(MainModel mainModel, ChannelResponse response)
    {
        var data = response.data;
        bool success = (bool)data["success"];

        if (success)
        {
            // A malformed payload only logs an error, and mainModel.adsModel keeps its previous
            // value.
            try
            {
                String json = response.data["response"].ToString();
                var adModel = JsonConvert.DeserializeObject<AdsModel>(json);
                mainModel.adsModel = adModel;
            }
            catch
            {
                Debug.LogError("Invalid IAP JSON: " + response.data.ToString());
            }
        }
    }
}
