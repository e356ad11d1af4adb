/*
 * An empty MonoBehaviour that declares no fields or methods, so attaching it adds no behavior.
 */
using UnityEngine;
public class LobbyView : MonoBehaviour
{
}
