using UnityEngine;

/// <summary>
/// Writes PlayerManager's progress under the keys that animalLevelManager reads back: finished
/// talks and missions as ints, finished quizzes as strings, and the score.
/// </summary>
public class SaveLoad : MonoBehaviour
{
    public void saveGame()
    {
        PlayerManager playerManager = GetComponent<PlayerManager>();
        foreach (var name in playerManager.finishedTalkingTo)
        {
            PlayerPrefs.SetInt(name, 1);
        }
        foreach (var name in playerManager.finishedMissions)
        {
            PlayerPrefs.SetInt(name, 1);
        }
        foreach (var name in playerManager.finishedQuizes)
        {
            PlayerPrefs.SetString(name, "1");
        }
        PlayerPrefs.SetInt("score", playerManager.Score);
        PlayerPrefs.Save();
    }
}
