/*
 * Deserializes a current sub room id and a list of all sub rooms, and merges the two into one
 * list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

[System.Serializable]
public class SubRoomListModel
{
    [JsonProperty("sub_room")]
    public string subRoomId;

    [JsonProperty("all_sub_rooms")]
    public List<string> subRoomList;

    /// <summary>
    /// Returns null when both are null, a new one-item list when only the id is set, and the stored
    /// list when only the list is set.
    /// </summary>
    public List<string> getList()
    {
        if (subRoomList == null && subRoomId == null)
        {
            return null;
        }
        if (subRoomList == null && subRoomId != null)
        {
            List<string> newSubRoomList = new List<string>();
            newSubRoomList.Add(subRoomId);

            return newSubRoomList;
        }
        else if (subRoomList != null && subRoomId == null)
        {
            return subRoomList;
        }
        else
        {
            // With both set, a missing id is put at the front, so id "b" with list ["a","c"] gives
            // ["b","a","c"]. This changes subRoomList itself, so later calls find the id already
            // present.
            if (!subRoomList.Contains(subRoomId))
            {
                subRoomList.Insert(0, subRoomId);
            }

            return subRoomList;
        }
    }
}
