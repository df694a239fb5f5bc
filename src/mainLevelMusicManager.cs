/*
 * Loops the first clip from start; while the player stands in the trigger, with its canvas shown,
 * M stops or resumes the music and E moves to the next clip.
 */
using UnityEngine;

public class mainLevelMusicManager : MonoBehaviour
{
    public AudioClip[] clips;
    public AudioSource source;
    public int musicIndex;
    bool isInTrigger;
    public GameObject canvas;

    // Start is called before the first frame update
    void Start()
    {
        canvas.SetActive(false);
        playMusic(0);

    }

    void playMusic(int x)
    {
         
            source.clip = clips[x];
            source.loop = true;
            source.Play();
        

    }
    // Update is called once per frame
    void Update()
    {
        if (isInTrigger==true)
        {
            if (Input.GetKeyDown(KeyCode.M))
            {
                if(source.isPlaying==true)
                {
                    source.Stop();
                }
                else
                {
                    source.Play();
                }
            }

            if (Input.GetKeyDown(KeyCode.E))
            {
                // Wraps around: with 3 clips, index 2 goes back to 0.
                if(musicIndex<clips.Length-1)
                {
                    musicIndex++;
                }
                else
                {
                    musicIndex = 0;
                }
                // musicIndex starts at its Inspector value while clip 0 plays, so with 0 the first
                // E press plays clip 1.
                playMusic(musicIndex);
            }
        }


    }

    private void OnTriggerEnter(Collider other)
    {
      // Only an object tagged Player shows the canvas and enables the keys.
      if(other.CompareTag("Player"))
        {
            isInTrigger = true;
            canvas.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            
            canvas.SetActive(false);
            isInTrigger = false;
        }
    }
}
