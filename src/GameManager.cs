/*
 * Switches between the title status page and the stage page, and saves through FileManager before
 * quitting.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public StagePage stagePage;
    public StatusPage statusPage;
    FileManager fileManager;

    private void Awake()
    {
        // Takes whatever instance FileManager has registered by the time this Awake runs.
        fileManager = FileManager.GetInstance();
    }

    void Start()
    {
        TitlePage();
    }

    public void GameStart(GameOption option)
    {
        // Restores normal time speed before the stage page is shown; TitlePage does the same.
        Time.timeScale = 1;
        statusPage.Float(false);
        stagePage.SetGameOption(option);
        stagePage.Float(true);
    }

    public void TitlePage()
    {
        Time.timeScale = 1;
        stagePage.Float(false);
        statusPage.Float(true);
    }

    public void Quit()
    {
        fileManager.Save();
        Application.Quit();
    }
}
