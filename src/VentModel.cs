using System;

namespace VentBackend
{
    /// <summary>
    /// How a breath's inspiration is timed: by the inspiratory time Ti, or by the I:E ratio.
    /// </summary>
    public enum VentConfigTimingPhilosophy
    {
        TI_PAUSE = 0,
        I2E_PAUSE
    }

    /// <summary>
    /// The ventilator model's configuration.
    /// </summary>
    [Serializable]
    public class VentModel
    {
        public VentConfigTimingPhilosophy timingPhilosophy;

        public VentConfigTimingPhilosophy getTimingPhilosophy()
        {
            return timingPhilosophy;
        }
    }
}
