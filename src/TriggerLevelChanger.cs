/*
 * When the player enters, plays the clip once and half a second later loads level lvlIndex through
 * LevelLoader.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerLevelChanger : MonoBehaviour
{
    public LevelLoader levelLoader;
    public int lvlIndex;
    public AudioClip clip;
    public AudioSource source;
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            source.clip = clip;
            source.loop = false;
            source.Play();
            // Called by name, so renaming changeLevel breaks this.
            Invoke("changeLevel", 0.5f);
        }
    }
    void changeLevel()
    {
        levelLoader.LoadLevel(lvlIndex);
    }
}
