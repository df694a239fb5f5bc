/*
 * Shows one notebook entry while enabled and marks it read by saving "1" under its name in
 * PlayerPrefs; Escape or the close button relocks the cursor, restarts time and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadingPanel : MonoBehaviour
{
    public notebookElement el;
    
   

    public Image img;
    public Text title;
    public Text information;
    private void OnEnable()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        PlayerPrefs.SetString(el.name, "1");
        
        img.sprite = el.img;
        title.text = el.name;
        information.text = el.description;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            closeReadingPanel();
        }
    }

    public void closeReadingPanel()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        // The flag lives on the parent PlayerManager, which must exist.
        GetComponentInParent<PlayerManager>().isInReadingPanel = false;
        
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}
