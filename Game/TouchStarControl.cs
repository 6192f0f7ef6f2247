using UnityEngine;

/// <summary>
/// Behaviour attached to touch star objects.
/// </summary>
public class TouchStarControl : MonoBehaviour
{
    /// <summary>
    /// Called before the first frame update.
    /// </summary>
    private void Start()
    {
    }

    /// <summary>
    /// Called every frame.
    /// </summary>
    private void Update()
    {
    }
}
