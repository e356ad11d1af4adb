/*
 * Carries a room type plus an untyped data slot the constructor leaves null.
 */
using UnityEngine;

public class PrivateRoomModel
{
    public PrivateRoomType privateRoomType;
    public object data;

    public PrivateRoomModel(PrivateRoomType privateRoomType)
    {
        this.privateRoomType = privateRoomType;
    }
}
