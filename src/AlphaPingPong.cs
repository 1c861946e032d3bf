using UnityEngine;
using UnityEngine.UI;
using VentBackend;


/// <summary>
/// Pulses the text alpha back and forth over f_duration seconds per sweep.
/// </summary>
public class AlphaPingPong : MonoBehaviour
{
    [SerializeField]
    private Text txt_toPingPong;
    [SerializeField]
    private float f_maxValue;
    [SerializeField]
    private float f_minValue;
    [SerializeField]
    private float f_duration;

    // Start is called before the first frame update
    void Start()
    {
        if (!txt_toPingPong)
        {
            txt_toPingPong = GetComponent<Text>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is 1 plus the smoothed value, so min and max act as offsets from full opacity,
        // e.g. -0.5 and 0 pulse between 0.5 and 1.
        txt_toPingPong.color = new Color(txt_toPingPong.color.r, txt_toPingPong.color.g, txt_toPingPong.color.b, 1f + Mathf.SmoothStep(f_minValue, f_maxValue, Mathf.PingPong(Time.time / f_duration, 1)));
    }
}
