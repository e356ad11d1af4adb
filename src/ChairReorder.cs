/*
 * Converts seat indices between table order and a rotated order in which the local player's seat
 * is 0. reorderChairIndex subtracts myChairIndex and wraps below zero, e.g. seat 1 with
 * myChairIndex 4 and 6 chairs gives 3; normalizedChairIndexWrtToIndex adds it back and wraps at
 * totalChairs, turning 3 into 1. The wrap is applied once, so inputs are expected in 0 to
 * totalChairs - 1.
 */
using GameUpdates;
using UnityEngine;

public class ChairReorder : MonoBehaviour
{
    public static int? reorderChairIndex(int? myChairIndex, int? chairIndex, int totalChairs)
    {
        // With no seat of one's own, or no chair index, the index passes through unrotated.
        if (!myChairIndex.HasValue)
        {
            return chairIndex;
        }
        if (!chairIndex.HasValue)
        {
            return chairIndex;
        }

        int? normalizedChairIndex = chairIndexWrtToIndex(chairIndex.Value, myChairIndex.Value, totalChairs);

        return normalizedChairIndex;
    }

    private static int chairIndexWrtToIndex(int chairIndex, int baseIndex, int totalChairs)
    {
        int normalizedChairIndex = chairIndex - baseIndex;

        if (normalizedChairIndex < 0)
        {
            normalizedChairIndex = totalChairs + normalizedChairIndex;
        }
        return normalizedChairIndex;
    }

    public static int normalizedChairIndexWrtToIndex(int chairIndex, int baseIndex, int totalChairs)
    {
        int normalizedChairIndex = chairIndex + baseIndex;

        if (normalizedChairIndex >= totalChairs)
        {
            normalizedChairIndex = normalizedChairIndex - totalChairs;
        }
        return normalizedChairIndex;

    }
}
