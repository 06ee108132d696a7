/*
 * Holds the current game mode for other scripts through the static Instance, and sets it either
 * from the enum or from the enum member's name.
 */
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    public enum GameMode
    {
        MainMode,
        EnergyDrinkMode,
        SmokingMode,
        LightHeadMode,
        ComputerMode
    }
    public static GameModeManager Instance;

    void Awake()
    {
        // Each Awake overwrites Instance, so the most recently woken manager is the one every
        // caller reaches.
        Instance = this;
    }

    public GameMode gameMode { get; set; }

    public void SetGameMode(GameMode gameMode)
    {
        this.gameMode = gameMode;
    }

    public void SetGameMode(string gameMode)
    {
        switch (gameMode)
        {
            case "MainMode":
                this.gameMode = GameMode.MainMode;
                break;
            case "EnergyDrinkMode":
                this.gameMode = GameMode.EnergyDrinkMode;
                break;
            case "SmokingMode":
                this.gameMode = GameMode.SmokingMode;
                break;
            case "LightHeadMode":
                this.gameMode = GameMode.LightHeadMode;
                break;
            case "ComputerMode":
                this.gameMode = GameMode.ComputerMode;
                break;
            // Any unmatched name, including null, falls back to MainMode; matching is
            // case-sensitive, so "mainmode" also lands here.
            default:
                this.gameMode = GameMode.MainMode;
                break;
        }
    }
}
