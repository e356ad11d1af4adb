using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Reacts to connection changes for the table; only the Connected state triggers work, so every
/// other state is ignored.
/// </summary>
public class TableChannelNetworkUpdates
{
    private TableUpdates tableUpdates;

    public TableChannelNetworkUpdates(TableUpdates tableUpdates){
        this.tableUpdates = tableUpdates;
    }

    public void onNetworkConnectionUpdate(NetworkConnectionModel networkConnectionModel) {

        switch (networkConnectionModel.connectionState) {

            case NetworkConnectionState.Connected:

                tableUpdates.onNetworkConnected();

                break;                
        }
    }

}
