/*
 * Serializable references to six menu objects, including the start, gameplay, pause and high score
 * screens.
 */
using UnityEngine;

[System.Serializable]
public class MenusL7
{
    public GameObject gamePlayMenu;
    public GameObject highScoreMenu;
    public GameObject pauseMenu;
    public GameObject penaltyPauseMenu;
    public GameObject startMenu;
    public GameObject videoForCoinsMenu;
}
