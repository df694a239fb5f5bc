/*
 * Pause screen that frees the cursor and opens on its main panel each time it is enabled; it does
 * not stop time itself, but resuming sets the time scale back to 1.
 */
using UnityEngine;

public class pauseMenu : MonoBehaviour
{
    public GameObject notebook;
    public GameObject settings;
    public GameObject pausePanel;


    private void OnEnable()
    {
        
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        pausePanel.SetActive(true);
        settings.SetActive(false);



    }
    public void resumeGame()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Time.timeScale = 1f;

        gameObject.SetActive(false);

    }
    public void OpenSettings()
    {
        
        settings.SetActive(true);
        pausePanel.SetActive(false);
    }
    public void returnToPause()
    {
        
        settings.SetActive(false);
        pausePanel.SetActive(true);
    }

    public void openNotebook()
    {

        // The time scale is left as it is while the notebook is open.
        notebook.SetActive(true);
        gameObject.SetActive(false);
        
        
        
    }
}
