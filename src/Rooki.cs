using UnityEngine;

/// <summary>
/// Clicking this object moves it to the world origin.
/// </summary>
public class Rooki : ClickableObject
{
    // Start is called before the first frame update
    void Start()
    {
        // Subscribed in Start, so the handler exists only after the first frame.
        OnCollisionClicked += (sender, args) => transform.position = new Vector3(0, 0, 0);
    }
}
