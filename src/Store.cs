/*
 * Shows or hides a more-games display made of three panels at once, and opens a given link in the
 * browser.
 */
using UnityEngine;

public class Store : MonoBehaviour

{
    /// <summary>
    /// Needs at least three entries, because both methods use indices 0, 1 and 2 directly.
    /// </summary>
    public GameObject[] MoreGamesPanel;
    public void MoreGamesFunc()
    {
        MoreGamesPanel[0].SetActive(true);
        MoreGamesPanel[1].SetActive(true);
        MoreGamesPanel[2].SetActive(true);
    }
    public void MoreGamesBackFunc()
    {
        MoreGamesPanel[0].SetActive(false);
        MoreGamesPanel[1].SetActive(false);
        MoreGamesPanel[2].SetActive(false);
    }
    public void GameLinkFunc(string link)
    {
        Application.OpenURL(link);
    }
}
