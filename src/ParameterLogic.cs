using System;

/// <summary>
/// The ventilation mode that is running, and the one being set up on the virtual screens.
/// </summary>
[Serializable]
public class ParameterLogic
{
    public VentilationMode ActiveVentilationMode = new VentilationMode();
    public VentilationMode VirtualVentilationMode = new VentilationMode();
}

[Serializable]
public class VentilationMode
{
    public string name = "";
}
