/*
 * Holds references to pause-screen UI pieces and to two menu sound clips. QuitGame, its only
 * public method, closes the application, while the two private helpers play a clip at the world
 * origin.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {

    public bool paused = false;
    public Image howToPlayScreen;
    public Image creditsImage;
    public Image background;

    public GameObject quitSure;
    public GameObject resetSure;
    public GameObject optionsPanel;

    bool isPauseDisplaying = false;
    bool isTutDisplaying = false;
    bool isCreditsDisplaying = false;
    bool isOptionsDisplaying = false;
    bool isRestartDisplaying = false;
    bool isQuitDisplaying = false;
    private AudioSource music;

    public Canvas pauseMenu;
    public Canvas inGameUI;

    public GameObject pausePanel;
    public GameObject restartPanel;
    public GameObject quitPanel;

    private void Start() {
    }

    void Update () {
    }

    public void QuitGame() {
        Application.Quit(); 
    }

    private void PlayMenuSound() {
        // timeScale is raised to 1 while the clip starts and then set to 0, so the game is always
        // left paused, whatever the prior scale was.
        Time.timeScale = 1;
        AudioSource.PlayClipAtPoint(sfxMove, new Vector3(0, 0, 0), 1f);
        Time.timeScale = 0;
    }

    private void PlayMenuSound2() {
        Time.timeScale = 1;
        AudioSource.PlayClipAtPoint(sfxClick, new Vector3(0, 0, 0), 1f);
        Time.timeScale = 0;
    }

    public AudioClip sfxMove;
    public AudioClip sfxClick;

}
