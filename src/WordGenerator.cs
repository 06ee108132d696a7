/*
 * Picks a random word from the list that matches the game mode read from GameModeManager.Instance,
 * which must be set before any call.
 */
using UnityEngine;


public partial class WordGenerator : MonoBehaviour
{
    public static string GetRandomWord()
    {
        int randomNumber;
        switch (GameModeManager.Instance.gameMode)
        {
            case GameModeManager.GameMode.EnergyDrinkMode:
                // Random.Range with int arguments excludes the upper bound, so every index is
                // valid for a non-empty list.
                randomNumber = Random.Range(0, _energyDrinkWordList.Length);
                return _energyDrinkWordList[randomNumber];
            case GameModeManager.GameMode.SmokingMode:
                randomNumber = Random.Range(0, _smokingWordList.Length);
                return _smokingWordList[randomNumber];
            case GameModeManager.GameMode.LightHeadMode:
                randomNumber = Random.Range(0, _lightHeadWordList.Length);
                return _lightHeadWordList[randomNumber];
            case GameModeManager.GameMode.ComputerMode:
                randomNumber = Random.Range(0, _computerWordList.Length);
                return _computerWordList[randomNumber];
            // MainMode, and any value not listed above, gets the fixed word "Forest".
            default:
                return "Forest";
        }
        
    }
}
