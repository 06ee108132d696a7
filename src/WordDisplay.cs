/*
 * Word holds the letters still to type, with typed letters masked as '*', and WordDisplay shows it
 * in a UI Text. WordManager checks a typed character against GetNextLetter and then calls
 * RemoveLetter, which masks that letter. Once every letter is masked, the display raises the
 * static OnWordGameOver, adds 45 Vitutus and destroys itself 0.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


[System.Serializable]
public class Word
{
    public string word;
    public WordDisplay display;

    public char GetNextLetter()
    {
        foreach (char c in word ?? "")
        {
            if (c != '*')
                return c;
        }

        // Reached when word is null, empty or fully masked.
        return '\0';
    }

    public void TypeLetter()
    {
        if (!string.IsNullOrEmpty(word))
            word = word.Remove(0, 1);
    }

    public bool WordTyped()
    {
        foreach (char c in word ?? "")
        {
            if (c != '*')
                return false;
        }
        // A null or empty word also counts as typed.
        return true;
    }
}

public class WordDisplay : MonoBehaviour
{
    public static event EventHandler OnWordGameOver;

    [SerializeField] public Text text;

    internal Word _currentWord;

    public float fallSpeed;

    public void SetWord(string word)
    {
        
        _currentWord = new Word();
        _currentWord.word = word;
        _currentWord.display = this;

        text.text = word;
    }

    public void RemoveLetter()
    {
        string newText = "";
        string currentWord = _currentWord.word ?? "";

        for (int i = 0; i < currentWord.Length; i++)
        {
            char c = currentWord[i];

            if (c == '*') continue;

            // Only the first unmarked letter is the next one: "level" becomes "*evel".
            if (!newText.Contains('*') && _currentWord.GetNextLetter() == c)
            {
                newText += "*";
                continue;
            }
            newText += c;
        }
        _currentWord.word = newText;
        text.text = newText;
        
        if (_currentWord.WordTyped())
        {
            RemoveWord();
        }
    }

    public  void RemoveWord()
    {
        // Listeners receive this display as sender, which WordManager uses to drop the word from
        // its list.
        OnWordGameOver(this, null);
        Player.Instance.Vitutus += 45;
        StartCoroutine(WaitCoroutine());
    }

    IEnumerator WaitCoroutine()
    {
        yield return new WaitForSeconds(0.2f);
        
        Destroy(gameObject);

    }
    
}
