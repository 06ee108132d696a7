/*
 * Instantiates the word prefab under the canvas and returns its WordDisplay with the text cleared,
 * ready for SetWord.
 */
using UnityEngine;

public class WordSpawner : MonoBehaviour
{
    public GameObject wordPrefab;
    public Transform wordCanvas;

    public WordDisplay SpawnWord()
    {
        GameObject spawnedWordObject = Instantiate(wordPrefab, wordCanvas);
        WordDisplay spawnedWordDisplay = spawnedWordObject.GetComponent<WordDisplay>();
        spawnedWordDisplay.text.text = "";

        return spawnedWordDisplay;
    }
}
