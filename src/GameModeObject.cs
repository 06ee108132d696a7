/*
 * Clickable object that, one second after a click, stores its serialized mode in GameModeManager
 * and then loads that mode's scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameModeObject : ClickableObject
{
    [SerializeField] GameModeManager.GameMode gameMode;

    void Start()
    {
        // Each click starts its own coroutine, so repeated clicks queue repeated loads.
        OnCollisionClicked += (sender, args) => StartCoroutine(LoadScene(1));
    }

    IEnumerator LoadScene(float time)
    {
        yield return new WaitForSeconds(time);
        GameModeManager.Instance.SetGameMode(gameMode);
        LevelManager.Instance.LoadGameModeScene(gameMode);
    }
}
