using UnityEngine;

/// <summary>
/// Holds only an Inspector reference and defines no behavior.
/// </summary>
public class WordInput : MonoBehaviour
{
    public WordManager wordManager;
    
}
