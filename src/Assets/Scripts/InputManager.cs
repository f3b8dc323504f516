using UnityEngine;

public class InputManager : MonoBehaviour
{

    public UIManager uiManager;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // quit game
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("dans InputManager, key pressed");
            this.QuitGame();
        }

        // pause game
        if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("dans InputManager, key pressed");
            this.PauseGame();
        }

        // secret key combination opening a cheat menu
        if (Input.GetKey(KeyCode.K) && Input.GetKey(KeyCode.LeftAlt))
        {
            Debug.Log("dans InputManager, key pressed");
            this.LaunchCheatWindow();
        }
    }

    public void QuitGame()
    {
        #if UNITY_EDITOR
            UnityEditor.EditorApplication.isPlaying = false;
        #else
            Application.Quit();
        #endif
    }

    public void LaunchCheatWindow()
    {
        this.uiManager.CheatWindow();
    }

    public void PauseGame()
    {
        this.uiManager.PauseWindow();
    }

}
