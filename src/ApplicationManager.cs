using UnityEngine;

/// <summary>
/// Holds the application-wide settings, reached through Instance once the scene has woken it.
/// </summary>
public class ApplicationManager : MonoBehaviour
{
    public static ApplicationManager Instance;

    /// <summary>
    /// Picks the C6 screen layout.
    /// </summary>
    public bool isC6;

    private void Awake()
    {
        Instance = this;
    }
}
