using UnityEngine;
using VentBackend;

/// <summary>
/// The ventilator's state as the screens read it, reached through Instance once the scene has woken it.
/// </summary>
public class VentilatorLogic : MonoBehaviour
{
    public static VentilatorLogic Instance;

    public ParameterLogic parameterLogic = new ParameterLogic();
    public VentModel ventModel = new VentModel();

    private void Awake()
    {
        Instance = this;
    }
}
