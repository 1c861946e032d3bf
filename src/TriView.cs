/*
 * Rotates a UI needle about Z to show a percentage: 50 is upright, lower values turn it positive,
 * higher ones negative, clamped to 118 degrees either way. Start hides the Image unless
 * ApplicationManager reports isC6.
 */
using UnityEngine;

public class TriView : MonoBehaviour
{
    /// <summary>
    /// Never assigned, so it stays 0 and any percent at or below 0 pins the needle at fMinDegree.
    /// </summary>
    private float fMaxNegPercent;

    private float fMaxPosPercent = 100;
    private float fMinDegree = 118;
    private float fMaxDegree = -118;

    // Start is called before the first frame update
    public void Start()
    {
        if (!ApplicationManager.Instance.isC6) 
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        else
        {
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + 0.025f, transform.localScale.z);
        }
    }

    public void MoveTriWithPercent(float percent)
    {
        gameObject.transform.localEulerAngles = new Vector3(0, 0, TriValWithPercent(percent));
    }

    private float TriValWithPercent(float percent)
    {
        float fTargetRotation = 0;

        // Example: 75 gives (75 - 50) * -2.36 = -59 degrees, and 25 gives 25 * 2.36 = 59.
        if (percent <= fMaxNegPercent)
            fTargetRotation = fMinDegree;
        else if (percent >= fMaxPosPercent)
            fTargetRotation = fMaxDegree;
        else if (Mathf.Approximately(percent, 50.0f))
            fTargetRotation = 0.0f;
        else if (percent > 50.0f)
            fTargetRotation = (percent - 50.0f) * -2.360f;
        else
            fTargetRotation = Mathf.Abs(percent - 50.0f) * 2.360f;

        return fTargetRotation;
    }
}
