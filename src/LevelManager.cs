/*
 * Loads the scene for a game mode by fixed build index, or reloads the active scene, and is
 * reached through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void LoadGameModeScene(GameModeManager.GameMode gameMode)
    {
        // Build indices 1 to 5 follow the enum order, so index 0 is never loaded from here.
        switch (gameMode)
        {
            case GameModeManager.GameMode.MainMode:
                SceneManager.LoadScene(1);
                break;
            case GameModeManager.GameMode.EnergyDrinkMode:
                SceneManager.LoadScene(2);
                break;
            case GameModeManager.GameMode.SmokingMode:
                SceneManager.LoadScene(3);
                break;
            case GameModeManager.GameMode.LightHeadMode:
                SceneManager.LoadScene(4);
                break;
            case GameModeManager.GameMode.ComputerMode:
                SceneManager.LoadScene(5);
                break;
        }
    }

    public void LoadActiveScene()
    {
        // Loading by name restarts the active scene from its initial state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
