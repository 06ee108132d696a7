/*
 * Keeps the on-screen words in spawn order and sends typed characters to the oldest one; AddWord
 * spawns a display, fills it and appends it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordManager : MonoBehaviour {

	public List<Word> words = new List<Word>();

	public WordSpawner wordSpawner;

	void Start()
	{
		// The finished word leaves the list, so the next one becomes the oldest.
		WordDisplay.OnWordGameOver += (sender, args) => words.Remove(((WordDisplay)sender)._currentWord);
	}

	public void AddWord()
	{

		WordDisplay wordDisplayObject = wordSpawner.SpawnWord();

		string word = WordGenerator.GetRandomWord();
		wordDisplayObject.SetWord(word);

		words.Add(wordDisplayObject._currentWord);
	}

	public void TypeLetter (char letter)
	{
		// Only the oldest word is checked, so characters meant for later words are ignored, and an
		// empty list makes this index throw.
		char nextLetter = words[0].GetNextLetter();

		if (letter == nextLetter)
			words[0].display.RemoveLetter ();
	}

}
