// Plays the engine's part for the scripts: creates what a scene would hold, sets serialized fields,
// calls Awake, Start and Update, passes on clicks, and prints what each script computes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VentBackend;
using static TurnOnDisabledAbsentForModes;

// ApplicationManager and VentilatorLogic are configured right after creation, before Awake runs,
// since their Awake only stores each in its static Instance and leaves these fields as set.
var app = new GameObject();
app.AddComponent<ApplicationManager>().isC6 = true;
var logic = app.AddComponent<VentilatorLogic>();
// The active mode is VC with I:E timing, so VC's BTN_TI_OR_I2E entry should come out as BTN_IE
// when the mode buttons are laid out below.
logic.parameterLogic.ActiveVentilationMode.name = "VC";
logic.ventModel.timingPhilosophy = VentConfigTimingPhilosophy.I2E_PAUSE;

var pulse = new GameObject();
var text = pulse.AddComponent<Text>();
var pingPong = pulse.AddComponent<AlphaPingPong>();
// Serialized fields are private, so SetField writes them by reflection, the way the engine's
// loader would.
SetField(pingPong, "f_minValue", -0.5f);
SetField(pingPong, "f_duration", 1f);

var licence = new GameObject();
var checkBox = licence.AddComponent<Button>();
var eula = licence.AddComponent<EULAAgreement>();
SetField(eula, "btn_checkBox", checkBox);
SetField(eula, "img_checkBox", licence.AddComponent<Image>());
SetField(eula, "ref_outline", licence.AddComponent<Outline>());

var pointer = new GameObject();
pointer.AddComponent<Image>();
var tri = pointer.AddComponent<TriView>();

var buttons = new[] { Buttons.BTN_RATE, Buttons.BTN_VT, Buttons.BTN_PCONTROL, Buttons.BTN_TI, Buttons.BTN_IE }
    .Select(type => new ButtonClass { go_button = new GameObject(), enum_btnType = type }).ToList();
// Only VC is mapped, so BTN_PCONTROL and BTN_TI are in the button list but not in any entry used
// here.
var modes = new GameObject().AddComponent<TurnOnDisabledAbsentForModes>();
SetField(modes, "list_buttons", buttons);
SetField(modes, "list_modeButtons", new List<ModeToButtonsClass>
{
    new ModeToButtonsClass { str_modeName = "VC", list_buttonsToActivate = { Buttons.BTN_RATE, Buttons.BTN_VT, Buttons.BTN_TI_OR_I2E } },
});

var unpause = new GameObject().AddComponent<UnPauseOnClick>();

GameObject[] scene = { app, pulse, licence, pointer, modes.gameObject, unpause.gameObject };
// Every object gets Awake before any gets Start, so both Instance fields are set before a script
// starts.
foreach (var message in new[] { "Awake", "Start" })
{
    foreach (var go in scene)
    {
        go.SendMessage(message);
    }
}

var alphas = new List<string>();
// Time.time is a plain field that nothing advances, so each frame sets it first: frames 0 to 4
// sample 0, 0.25, 0.5, 0.75 and 1 s, giving one alpha each.
for (var frame = 0; frame <= 4; frame++)
{
    Time.time = frame * 0.25f;
    pulse.SendMessage("Update");
    alphas.Add(text.color.a.ToString("0.00"));
}
Console.WriteLine("AlphaPingPong alpha every 0.25 s: " + string.Join(" ", alphas));

var confirmedBefore = eula.IsEULAConfirmed();
// Invoke runs the button's listeners as a click would; the confirmed state is read once before and
// once after.
checkBox.onClick.Invoke();
Console.WriteLine($"EULAAgreement confirmed: {confirmedBefore} before the click, {eula.IsEULAConfirmed()} after");

var angles = new List<string>();
foreach (var percent in new[] { 0f, 25f, 50f, 75f, 100f })
{
    tri.MoveTriWithPercent(percent);
    angles.Add($"{percent}% -> {pointer.transform.localEulerAngles.z:0.#}");
}
Console.WriteLine("TriView pointer Z angle: " + string.Join(", ", angles));

// Lays the buttons out for VC; the print lists the enum of each button whose GameObject is still
// active, in list order.
modes.CallAfterButtonList();
Console.WriteLine("TurnOnDisabledAbsentForModes active buttons in VC: " + string.Join(" ", buttons.Where(b => b.go_button.activeSelf).Select(b => b.enum_btnType)));

// Button defines no ==, so this compares references and prints true only when the event passes on
// this very Button.
UIEvents.ClosedByCancel += b => Console.WriteLine($"UIEvents ClosedByCancel heard, from the checkbox: {b == checkBox}");
UIEvents.TriggerClosedByCancel(checkBox);

// The scale is set to 0 first so that the value printed after the click shows what the click
// changed.
Time.timeScale = 0;
unpause.OnPointerClick(new PointerEventData());
Console.WriteLine($"UnPauseOnClick time scale: 0 before the click, {Time.timeScale} after");

// GetField looks only at non-public instance fields, so a name that matches none returns null and
// SetValue then throws.
static void SetField(object target, string name, object value)
{
    target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
