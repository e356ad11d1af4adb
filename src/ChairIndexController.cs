/*
 * Holds the chair index, set per object, that ChairGiftRecievedView compares reordered gift
 * targets against.
 */
using UnityEngine;

public class ChairIndexController : MonoBehaviour
{
    public int chairIndex;
}
