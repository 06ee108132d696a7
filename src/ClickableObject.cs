using UnityEngine;
using System;


public class ClickableObject : MonoBehaviour
{
    /// <summary>
    /// Only ClickableObject itself can raise this event; subclasses can only subscribe to it.
    /// </summary>
    public event EventHandler OnCollisionClicked;

    /// <summary>
    /// Unity sends this when the object's collider is clicked.
    /// </summary>
    void OnMouseDown()
    {
        OnCollisionClicked?.Invoke(this, EventArgs.Empty);
    }
}
