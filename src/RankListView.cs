/*
 * Shows a leaderboard in a fixed pool of rows, where row i uses listPool[i]. Rows are hidden first
 * and shown again only as they render. The top three entries always keep their places. When the
 * current user ranks below them, that user is pulled up into row 3 and the entries between are
 * shifted down one row. Entries beyond the pool's size, and null entries, leave their rows hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
public class RankListView : MonoBehaviour
{
    public List<RankListItem> listPool;
    public Transform scrollRect;
    public void RenderList(List<LeaderboardUser> listData)
    {
        gameObject.SetActive(true);
        foreach (var item in listPool)
        {
            var gameObject = item.gameObject;
            gameObject.SetActive(false);
        }
        // Stays 0 when no entry is the current user, which selects the plain in-order path. If
        // several entries are flagged, the last one wins.
        int currentUserIndex = 0;
        for (int index = 0; index < listData.Count; index++)
        {
            try
            {
                LeaderboardUser rank = listData[index];
                // A null entry throws here; the exception is logged and scanning continues.
                if (rank.current_user)
                {
                    currentUserIndex = index;
                }

            }
            catch
            {
                Debug.LogError("Error");
            }
        }

        for (int index = 0; index < listData.Count; index++)
        {
            try
            {
                if (index < 3)
                {
                    LeaderboardUser rank = listData[index];
                    updateOrGenerateListItemView(rank, index);
                }
                else if (currentUserIndex > 2)
                {
                    if (index == 3)
                    {
                        LeaderboardUser rank = listData[currentUserIndex];
                        updateOrGenerateListItemView(rank, index);
                    }
                    else if (currentUserIndex == index-1 || index - 1 > currentUserIndex)
                    {
                        
                        LeaderboardUser rank = listData[index];
                        updateOrGenerateListItemView(rank, index);

                    } else if(currentUserIndex != index - 1) {

                        LeaderboardUser rank = listData[index-1];
                        updateOrGenerateListItemView(rank, index);

                    }
                }
                else
                {
                    LeaderboardUser rank = listData[index];
                    updateOrGenerateListItemView(rank, index);
                }
            }
            catch (Exception)
            {
                Debug.LogError("Error");
            }
        }
    }

    /// <summary>
    /// An index past the end of listPool throws inside the try and is silently skipped.
    /// </summary>
    private void updateOrGenerateListItemView(LeaderboardUser rank, int listIndex)
    {
        if (rank == null)
        {
            return;
        }
        try
        {

            var listItem = listPool[listIndex];
            var gameObject = listItem.gameObject;
            gameObject.SetActive(true);
            // Resets scale to 1 before every render.
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            listItem.RenderListView(rank);
        }
        catch (Exception)
        {
        }
    }
    public void onDisableRankList() {
            gameObject.SetActive(false);
    }
}
