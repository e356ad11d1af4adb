/*
 * Sets the table and background sprites once, when the object wakes. In the Gameplay scene the
 * stored room type decides which sprites are used, and in the GameplayTutorial scene the cash-game
 * look is forced. In any other scene both images keep whatever sprites they already had.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameplayTableRenderView : MonoBehaviour
{
    public Image gameplayTableImage;
    public Sprite cashGameTableSprite;
    public Sprite tournamentTableSprite;

    public Image bgImage;
    public Sprite cashGameBGSprite;
    public Sprite tournamentBGSprite;


    private void Awake()
    {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            SelectedRoomType roomType = TableSelectedRoomUpdates.getRoomType();
            onSetGameplayTablewithRoomType(roomType);
        }
        else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            onSetGameplayTablewithRoomType(SelectedRoomType.CASH_GAME);
        } 
    }

    /// <summary>
    /// Any room type other than CASH_GAME gets the tournament sprites, not only tournaments.
    /// </summary>
    private void onSetGameplayTablewithRoomType(SelectedRoomType roomType)
    {
        if (roomType == SelectedRoomType.CASH_GAME)
        {
            gameplayTableImage.sprite = cashGameTableSprite;
            bgImage.sprite = cashGameBGSprite;
        }
        else
        {
            gameplayTableImage.sprite = tournamentTableSprite;
            bgImage.sprite = tournamentBGSprite;
        }
    }
}
