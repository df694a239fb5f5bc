/*
 * Trigger zone for one notebook entry. When a collider tagged Player enters, it shows a hint with
 * the entry's name. Use while inside calls PlayerManager.readElement on the player, which scores
 * the entry and opens the reading panel. Leaving hides the hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class readAbout : MonoBehaviour
{
    public GameObject player;
    public notebookElement information;
    public string hintIndication = "Press <E> to learn about ";
    public GameObject hintCanvas;
    public Text hintText;
    public bool isInTrig = false;

    // Start is called before the first frame update
    void Start()
    {
        hintCanvas.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isInTrig == true && Input.GetButtonDown("Use"))
        {
            player.GetComponent<PlayerManager>().readElement(this.information);
            // isInTrig stays true, so another Use inside the zone reads the entry again.
            hintCanvas.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isInTrig = true;
            hintCanvas.SetActive(true);
            hintText.text = hintIndication + information.name;
        }
        
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isInTrig = false;
            hintCanvas.SetActive(false);
            hintText.text = "";
        }
    }
}
