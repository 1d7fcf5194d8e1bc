/*
 * Runs the pause and game-over flow. One canvas holds both menus, and SetMenu shows exactly one of
 * them. Pausing or ending the game turns off the player's movement and the level's rotation, both
 * found under the level object. Start hides the canvas, so Update's escape check, which reads the
 * canvas state, can open the pause menu only while no menu is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Canvas canvas;
    public GameObject PauseMenu;
    public GameObject GameOverMenu;
    public GameObject level;

    void Start()
    {
        CanvasOnOff(false);

        if (level == null)
        {
            Debug.LogError("no level in game manager");
        }
    }
    void Update()
    {
        // Escape pauses only while no menu shows.
        if (Input.GetKey("escape") && !canvas.enabled){ PauseGame(true); }
    }

    public void ReloadScene(){ SceneManager.LoadScene(SceneManager.GetActiveScene().name);}
    public void QuitGame() { Application.Quit(); }

    public void CanvasOnOff(bool canvasOn){ canvas.enabled = canvasOn; }

    public void SetMenu(bool isPause){ PauseMenu.SetActive(isPause); GameOverMenu.SetActive(!isPause); }

    public void GameOver()
    {
        CanvasOnOff(true);
        SetMenu(false);
        level.GetComponentInChildren<PlayerMove>().enabled = false;
        level.GetComponent<RotateAround>().enabled = false;
    }

    public void PauseGame(bool willPause)
    {
        CanvasOnOff(willPause);
        if (willPause){ SetMenu(true); }
        level.GetComponentInChildren<PlayerMove>().enabled = !willPause;
        level.GetComponent<RotateAround>().enabled = !willPause;
        // Only pausing touches the spawner here; on game over, the obstacle has already set this
        // flag to false before it calls GameOver.
        level.GetComponentInChildren<Spawner>().spawning = !willPause;
    }
}
