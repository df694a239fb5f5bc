/*
 * Fills the notebook's scroll list with the entries of one of four categories: animals on enable,
 * the others through their button methods. Clicking an entry shows its picture and description.
 * Escape reopens the pause menu and hides the notebook.
 */
using UnityEngine;
using UnityEngine.UI;

public class notebookManager : MonoBehaviour
{



    [Header("Notebook elements")]
    public notebookElement[] animalNotes;
    public notebookElement[] plantsNotes;
    public notebookElement[] museumNotes;
    public notebookElement[] spaceNotes;
    [Header("Assignments")]
    public GameObject pauseMenu;
    public GameObject txtPrefab;
    public Transform scrollview;
    public Image img;
    public Text desc;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pauseMenu.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    private void OnEnable()
    {
        updateSideButtons(animalNotes);
    }
    public void animals()
    {
        updateSideButtons(animalNotes);
    }
    public void plants()
    {
        updateSideButtons(plantsNotes);
    }
    public void museum()
    {
        updateSideButtons(museumNotes);
    }
    public void space()
    {
        updateSideButtons(spaceNotes);
    }

    void updateSideButtons(notebookElement[] elements)
    {
        // Destroy takes effect at the end of the frame, so the old buttons are gone before the
        // list is next drawn.
        foreach (Transform item in scrollview)
        {


            Destroy(item.gameObject);
        }
        for (int i = 0; i < elements.Length; i++)
        {

            var element = elements[i];
            // An entry is listed once any string is stored under its name, while readElement
            // treats only a missing key or "0" as unread.
            if (PlayerPrefs.GetString(element.name, "-1") != "-1")
            {


                var entryButton = Instantiate(txtPrefab, scrollview);

                // The prefab's first child carries the label.
                entryButton.transform.GetChild(0).GetComponent<Text>().text = element.name;
                // element is declared inside the loop, so each listener captures its own entry.
                entryButton.GetComponent<Button>().onClick.AddListener(delegate { openElement(element); });
            }
        }
    }
    void openElement(notebookElement n)
    {
            img.sprite = n.img;
            desc.text = n.description;
        
    }
}
