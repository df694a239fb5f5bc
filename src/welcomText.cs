using UnityEngine;
using UnityEngine.UI;

public class welcomText : MonoBehaviour
{
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        // With no stored name, this gives "Welcome to  's adventures".
        text.text = "Welcome to " + PlayerPrefs.GetString("name","") + " 's adventures";
    }
}
