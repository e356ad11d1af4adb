/*
 * Advances a reel column one step, using DOTween through Tile.TweenMoveTo.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Line : MonoBehaviour {
    public int idx;
    public Tile[] items;
    public void RollCells(bool isLinear)
    {
        // The first tile moves to the end of the array and the others shift down one index. For
        // [A,B,C], B becomes 0 and C becomes 1. A becomes 2, is first placed at slot 3 and gets a
        // new random type, then all tween to slots 0, 1 and 2.
        List<Tile> rotated = new List<Tile>();
        int bottomIdx = 0;
        int topIdx = items.Length;
        int num = 10;
        for (int i = 1; i < items.Length; i++)
        {
            rotated.Add(items[i]);
            items[i].idx = bottomIdx++;
        }
      

        for (int i = 0; i < 1; i++)
        {
            rotated.Add(items[i]);
            items[i].idx = bottomIdx++;
            items[i].MoveTo(topIdx++);
            int number = num;
            // Columns 0 and 4 draw from types 0 to 8, while the rest draw from 0 to 9, since
            // Random.Range with ints excludes its maximum.
            if (idx == 0 || idx == 4)
            {
                number = number - 1;
            }
            items[i].SetTileType(UnityEngine.Random.Range(0, number) % number);
        }

        items = rotated.ToArray();

        for (int i = 0; i < items.Length; i++)
        {
            items[i].TweenMoveTo(i, isLinear);
        }

    }
}
