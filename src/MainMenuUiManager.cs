/*
 * Runs the main menu: on start and on each enable it shows either the name entry panel or the main
 * panel, depending on whether a name is saved in PlayerPrefs. Buttons switch between the main,
 * settings and controls panels, and Escape leaves settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUiManager : MonoBehaviour
{
    [Header("Panels Assignments")]
    public GameObject enterNamePanel;
    public GameObject mainPanel;
    public GameObject settingsPanel;
    public GameObject controlsPanel;
    
    [Header("MainPanel")]
    public Text namePlace;
    [Header("NamePanel")]
    public GameObject cam;
    public InputField nameField;

 
  
    // Start is called before the first frame update
    void Start()
    {
        // Time is set back to 1 so the menu runs even if a previous scene left time stopped.
        Time.timeScale = 1f;
        
        startSequence();
    }

    void startSequence()
    {
        settingsPanel.SetActive(false);
        controlsPanel.SetActive(false);

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        // A missing name reads as "0", so a saved name of exactly "0" also counts as none.
        if (PlayerPrefs.GetString("name", "0")!="0")
        {
            enterNamePanel.SetActive(false);
            mainPanel.SetActive(true);
            cam.GetComponent<Animator>().Play("CamerLoop");
            // The label is the name plus " 's", for example abc becomes "abc 's".
            namePlace.text = PlayerPrefs.GetString("name", "") + " 's";
        }
        else
        {
            enterNamePanel.SetActive(true);
            mainPanel.SetActive(false);
        }
    }
    private void OnEnable()
    {
        startSequence();
    }
    private void Update()
    {

        if (settingsPanel.activeSelf && Input.GetKeyDown(KeyCode.Escape))
        {
            MainMenu();
        }
    }
    public void quitGame()
    {
        Application.Quit();
    }
    public void resetData()
    {
        // Clears every saved key, the name included, so the next startSequence asks for a name
        // again.
        PlayerPrefs.DeleteAll();
    }
    public void openSettings()
    {
        settingsPanel.SetActive(true);
        mainPanel.SetActive(false);
    }
    public void enteredName()
    {
        string n = nameField.text;
        // Accepts 1 to 14 characters; an empty or longer entry leaves the name panel up with no
        // message.
        if (n.Length<15 &&n.Length>0)
        {
            mainPanel.SetActive(true);
            PlayerPrefs.SetString("name", n);
            enterNamePanel.GetComponent<Animator>().Play("EnterNameFade");
            cam.GetComponent<Animator>().Play("CamerLoop");
            namePlace.text = PlayerPrefs.GetString("name", "") + " 's";

        }
       
    }
    public void controls()
    {
        settingsPanel.SetActive(false);
        mainPanel.SetActive(false);
        controlsPanel.SetActive(true);
    }
    public void MainMenu()
    {
        settingsPanel.SetActive(false);
        mainPanel.SetActive(true);
        controlsPanel.SetActive(false);
        namePlace.text = PlayerPrefs.GetString("name", "") + " 's";
    }
}
