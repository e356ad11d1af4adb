/*
 * Indexes the Inspector-assigned sprites by name in a static dictionary, filled in Start by the
 * one surviving instance, so static GetCard can fetch card sprites from anywhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardPoolManager : MonoBehaviour
{    private static CardPoolManager instance = null;
    public List<Sprite> cardSprites;
    private static Dictionary<string, Sprite> cardsList;

    void Awake()
    {
        if (instance == null)
        {
            cardsList = new Dictionary<string, Sprite>();
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        GatherCardsList();
    }

    void GatherCardsList()
    {
        for (int i = 0; i < cardSprites.Count; i++)
        {
            Sprite spriteItem = cardSprites[i];
            // Two sprites sharing a name make Add throw.
            cardsList.Add(spriteItem.name, spriteItem);
        }
    }

    public static Sprite GetCard(string cardName)
    {
        // Null or empty names give null; a name not in the dictionary throws KeyNotFoundException.
        return string.IsNullOrEmpty(cardName) ? null : cardsList[cardName];
    }

}
