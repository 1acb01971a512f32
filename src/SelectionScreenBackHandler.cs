/*
 * Escape loads the scene named in MainMenuSceneName, which is "MainMenu" unless changed in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionScreenBackHandler : MonoBehaviour
{
    public string MainMenuSceneName = "MainMenu";

    private void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(MainMenuSceneName);

        }


    }
}
