/*
 * Shows only the buttons listed for the current ventilation mode, real or virtual depending on
 * bVirtual. CallAfterButtonList hides every button in list_buttons, finds the mode entry by name,
 * and activates each listed button. BTN_TI_OR_I2E resolves to the I:E button under the I2E_PAUSE
 * timing philosophy and to the Ti button otherwise. Each button is activated at once and again
 * after a short coroutine delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class TurnOnDisabledAbsentForModes : MonoBehaviour
{
    [SerializeField]
    private List<ModeToButtonsClass> list_modeButtons = new List<ModeToButtonsClass>();
    [SerializeField]
    private List<ButtonClass> list_buttons = new List<ButtonClass>();
    [SerializeField]
    private bool bVirtual;

    public void CallAfterButtonList()
    {
        // Read from the VentilatorLogic singleton on each call, so the visible set follows the
        // mode current at call time.
        string modeNameToCheck = bVirtual ? VentilatorLogic.Instance.parameterLogic.VirtualVentilationMode.name : VentilatorLogic.Instance.parameterLogic.ActiveVentilationMode.name;
        VentBackend.VentConfigTimingPhilosophy timingPhilo = VentilatorLogic.Instance.ventModel.getTimingPhilosophy();
        //First turn off everything
        foreach (var group in list_buttons)
        {
            group.go_button.SetActive(false);
        }
        var findButtons = list_modeButtons.Find(entry => entry.str_modeName.Equals(modeNameToCheck));
        // With no entry matching the mode name, every button stays hidden.
        if (findButtons != null)
        {
            foreach (var itemToFind in findButtons.list_buttonsToActivate)
            {
                ButtonClass gotButton = null;
                
                if (itemToFind.Equals(Buttons.BTN_TI_OR_I2E))
                {
                    //Pick the I:E or Ti button depending on the timing philosophy
                    if(timingPhilo.Equals(VentBackend.VentConfigTimingPhilosophy.I2E_PAUSE))
                    {
                        gotButton = list_buttons.Find(entry => entry.enum_btnType.Equals(Buttons.BTN_IE));
                    }
                    else
                    {
                        gotButton = list_buttons.Find(entry => entry.enum_btnType.Equals(Buttons.BTN_TI));
                    }
                }
                else
                {
                    gotButton = list_buttons.Find(entry => entry.enum_btnType.Equals(itemToFind));
                }
                // Each requested type needs a matching entry in list_buttons, since Find yields
                // null otherwise.
                gotButton.go_button.SetActive(true);
                StartCoroutine(DelayedActivate(gotButton.go_button));
                //activate it to show it's 'absent' image
            }
        }
    }

    /// <summary>
    /// Activates the object again about 10 ms later on the scaled game clock, after other code has
    /// run for the frame.
    /// </summary>
    private IEnumerator DelayedActivate(GameObject go)
    {
        yield return new WaitForSeconds(.01f);
        go.SetActive(true);
        yield return null;
    }

    [Serializable]
    public class ModeToButtonsClass
    {
        public string str_modeName = "";
        public List<Buttons> list_buttonsToActivate = new List<Buttons>();
    }

    [Serializable]
    public class ButtonClass
    {
        public GameObject go_button;
        public Buttons enum_btnType = Buttons.BTN_NONE;
    }

    public enum Buttons
    {
        BTN_RATE = 0,
        BTN_VT,
        BTN_PCONTROL,
        BTN_TI_OR_I2E, //Need to tell which one to activate
        BTN_TI,
        BTN_IE,
        BTN_NONE

    }
}
