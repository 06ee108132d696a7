/*
 * Keeps money and cigarette count in PlayerPrefs, so the static properties read and write
 * persisted values directly and return zero when unset.
 */
using UnityEngine;

public class PlayerPrefsData : MonoBehaviour
{
    public static PlayerPrefsData Instance;

    public static float Money
    {
        get => PlayerPrefs.GetFloat("Money", 0);
        set => PlayerPrefs.SetFloat("Money", value);
    }

    public static int Cigarettes
    {
        get => PlayerPrefs.GetInt("Cigarettes", 0);
        set => PlayerPrefs.SetInt("Cigarettes", value);
    }

    void Awake()
    {
        Instance = this;
    }
}
