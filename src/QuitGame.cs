/*
 * Quits the application 0.3 seconds after StartQuitting is called, using a coroutine on this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void StartQuitting()
    {
        StartCoroutine(Quitting());
    }

    IEnumerator Quitting()
    {
        yield return new WaitForSeconds(0.3f);

        Application.Quit();
    }
}
