/*
 * JSON container for a gifts sync: lists of new, deleted and all gifts, plus the last update time
 * as a raw string.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Gifts
{

    [Newtonsoft.Json.JsonProperty("new_gifts")]
    public List<GiftModel> newGifts;

    [Newtonsoft.Json.JsonProperty("deleted_gifts")]
    public List<GiftModel> deletedGifts;

    [Newtonsoft.Json.JsonProperty("gifts")]
    public List<GiftModel> gifts;

    [Newtonsoft.Json.JsonProperty("last_update_date_time")]
    public string lastUpdateDateTime;

}
