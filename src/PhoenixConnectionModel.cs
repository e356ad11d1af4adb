/*
 * Stores a PhoenixConnectionState together with an integer socket id, both as public fields.
 */
using UnityEngine;

public class PhoenixConnectionModel
{
    public PhoenixConnectionState connectionState;
    public int socketId;
}
