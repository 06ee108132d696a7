namespace UnityEngine.UI;

public class Text : Component
{
    /// <summary>
    /// A plain field; in Unity, setting Text.text also marks it for redraw.
    /// </summary>
    public string text;
}
