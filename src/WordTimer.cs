using System.Collections;
using UnityEngine;

/// <summary>
/// Adds a word as soon as it starts, then one every wordDelay seconds.
/// </summary>
public class WordTimer : MonoBehaviour 
{
    public WordManager wordManager;
    public float wordDelay;

    void Start()
    {
        StartCoroutine(AddWordOverTime());
    }

    IEnumerator AddWordOverTime()
    {
        while (true)
        {
            wordManager.AddWord();
            yield return new WaitForSeconds(wordDelay);
        }
    }
}
