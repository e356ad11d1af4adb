/*
 * Static accessors for the selected room, kept on
 * MainUpdates.instance.mainModel.selectedRoomModel. The model is looked up again on each call, so
 * results follow whatever model is current. Only updateSubRoomId writes; the other methods read.
 */
using Newtonsoft.Json;



public class TableSelectedRoomUpdates
{

    public TableSelectedRoomUpdates() { }

    public static void updateSubRoomId(string subRoomId)
    {
        MainModel mainModel = MainUpdates.instance.mainModel;

        // Writes straight into the shared model, so every later getter sees the new id.
        mainModel.selectedRoomModel.setSubRoomId(subRoomId);
    }

    public static string getRoomId(){
        MainModel mainModel = MainUpdates.instance.mainModel;

        return mainModel.selectedRoomModel.getRoomId();
    }

    public static string getSubRoomId()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;

        return mainModel.selectedRoomModel.getSubRoomId();
    }

    public static bool hasSubRoomId()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;


        string subRoomId = mainModel.selectedRoomModel.getSubRoomId();


        // Both null and "" count as having no sub-room id, so an empty id gives false.
        return string.IsNullOrEmpty(subRoomId) == false;
    }

    public static SelectedRoomType getRoomType()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;

        return mainModel.selectedRoomModel.getRoomType();
    }

    public static int getMaxPlayersInRoom()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;

        // The value comes straight from the model. No clamping is done here, and
        // TableJoiningState.get makes no chairs when it is zero or less.
        return mainModel.selectedRoomModel.getMaxPlayerCount() ;
    }

    public static long getMinBuyIn()
    {
        MainModel mainModel = MainUpdates.instance.mainModel;

        return mainModel.selectedRoomModel.getMinBuyIn();
    }





}
