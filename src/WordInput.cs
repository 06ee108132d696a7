using UnityEngine;

/// <summary>
/// Passes each letter typed in this frame to the word manager.
/// </summary>
public class WordInput : MonoBehaviour
{
    public WordManager wordManager;

    void Update()
    {
        foreach (char letter in Input.inputString)
            wordManager.TypeLetter(letter);
    }
}
