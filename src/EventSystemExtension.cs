using UnityEngine;

/// <summary>
/// Engine-wide changes that UI event handlers trigger.
/// </summary>
public static class EventSystemExtension
{
    /// <summary>
    /// Sets the game's time scale: 0 pauses, 1 runs at normal speed.
    /// </summary>
    public static void TriggerChangeTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }
}
