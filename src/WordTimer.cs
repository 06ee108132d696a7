using UnityEngine;

/// <summary>
/// Holds only Inspector fields and defines no behavior.
/// </summary>
public class WordTimer : MonoBehaviour 
{
    public WordManager wordManager;
    public float wordDelay;
    
}
