/*
 * Builds the scripts into small scenes by hand and checks what each one computes. Each test
 * creates GameObjects, adds components, writes private serialized fields through SetField, and
 * drives the lifecycle with SendMessage before asserting on colors, angles, active flags or the
 * time scale. The scripts share static state through PlayerPrefs, Time and the Instance fields
 * that Awake sets. The constructor resets PlayerPrefs and Time before every test, and each test
 * wakes whichever manager it needs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VentBackend;
using Xunit;
using static TurnOnDisabledAbsentForModes;
using static TurnOnDisabledAbsentForModes.Buttons;

/// <summary>
/// Joins the scripts as a scene would. One class, so the tests run one at a time over the engine's
/// static state, which each starts afresh.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// xUnit builds a fresh instance for every test, so this runs before each one. Clearing
    /// PlayerPrefs keeps a saved EULA choice from leaking into the next test, and Time goes back to
    /// 0 with scale 1.
    /// </summary>
    public ScriptTests()
    {
        PlayerPrefs.DeleteAll();
        Time.time = 0;
        Time.timeScale = 1;
    }

    // As the engine's loader sets serialized fields.
    private static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    [Fact]
    public void AlphaPingPongPulsesTheTextAlpha()
    {
        var go = new GameObject();
        var text = go.AddComponent<Text>();
        var pingPong = go.AddComponent<AlphaPingPong>();
        SetField(pingPong, "f_minValue", -0.5f);
        SetField(pingPong, "f_maxValue", -0.1f);
        SetField(pingPong, "f_duration", 2f);
        go.SendMessage("Start");
        // Update is sent after each Time.time change because nothing else advances the clock. The
        // asserted alpha rises by 0.2 per second over these three samples and is compared to four
        // decimals.
        foreach (var (time, alpha) in new[] { (0f, 0.5f), (1f, 0.7f), (2f, 0.9f) })
        {
            Time.time = time;
            go.SendMessage("Update");
            Assert.Equal(alpha, text.color.a, 4);
        }
    }

    [Fact]
    public void EULAAgreementTogglesAndSavesOnEachClick()
    {
        var selected = new Color(0, 1, 0, 1);
        var outlineColor = new Color(0, 0, 1, 1);
        var go = new GameObject();
        var button = go.AddComponent<Button>();
        var image = go.AddComponent<Image>();
        var outline = go.AddComponent<Outline>();
        outline.effectColor = outlineColor;
        var eula = go.AddComponent<EULAAgreement>();
        SetField(eula, "btn_checkBox", button);
        SetField(eula, "img_checkBox", image);
        SetField(eula, "col_selected", selected);
        SetField(eula, "ref_outline", outline);

        // Awake with no saved key leaves the box unconfirmed and turns the outline red.
        go.SendMessage("Awake");
        Assert.False(eula.IsEULAConfirmed());
        Assert.Equal(Color.red, outline.effectColor);

        // The first click saves 1 under str_keyName, shows col_selected on the image and puts back
        // the outline's own blue.
        button.onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt(EULAAgreement.str_keyName));
        Assert.True(eula.IsEULAConfirmed());
        Assert.Equal(selected, image.color);
        Assert.Equal(outlineColor, outline.effectColor);

        // A second click clears the confirmation and returns the image to white, so each click
        // toggles.
        button.onClick.Invoke();
        Assert.False(eula.IsEULAConfirmed());
        Assert.Equal(Color.white, image.color);

        // Writing the key directly and sending Awake again shows that the saved choice is read
        // back on wake-up.
        PlayerPrefs.SetInt(EULAAgreement.str_keyName, 1);
        go.SendMessage("Awake");
        Assert.Equal(selected, image.color);
    }

    [Fact]
    public void TriViewTurnsByPercentAndShowsOnlyInTheC6Layout()
    {
        // The manager's Awake stores it as Instance with isC6 still false, so the first TriView
        // starts in the other layout, with the image hidden and y scale 1.
        var manager = new GameObject().AddComponent<ApplicationManager>();
        manager.gameObject.SendMessage("Awake");
        var go = new GameObject();
        var image = go.AddComponent<Image>();
        var tri = go.AddComponent<TriView>();
        go.SendMessage("Start");
        Assert.False(image.enabled);
        Assert.Equal(1f, go.transform.localScale.y);

        // isC6 changes on the same Instance, so only TriViews started afterwards take the C6
        // layout, with the image shown and y scale 1.025.
        manager.isC6 = true;
        var c6 = new GameObject();
        var c6Image = c6.AddComponent<Image>();
        c6.AddComponent<TriView>();
        c6.SendMessage("Start");
        Assert.True(c6Image.enabled);
        Assert.Equal(1.025f, c6.transform.localScale.y);

        // Angles fall linearly from 118 at 0% to -118 at 100%, 59 degrees per 25%, with 50%
        // pointing at 0. The first, non-C6 tri is the one moved.
        foreach (var (percent, angle) in new[] { (0f, 118f), (25f, 59f), (50f, 0f), (75f, -59f), (100f, -118f) })
        {
            tri.MoveTriWithPercent(percent);
            Assert.Equal(angle, go.transform.localEulerAngles.z, 3);
        }
    }

    [Fact]
    public void TurnOnDisabledAbsentForModesShowsOnlyTheModesButtons()
    {
        // Awake sets VentilatorLogic.Instance; the view is given no other link to this logic.
        var logic = new GameObject().AddComponent<VentilatorLogic>();
        logic.gameObject.SendMessage("Awake");
        logic.parameterLogic.ActiveVentilationMode.name = "VC";
        logic.parameterLogic.VirtualVentilationMode.name = "PC";
        var buttons = new[] { BTN_RATE, BTN_VT, BTN_PCONTROL, BTN_TI, BTN_IE }
            .Select(type => new ButtonClass { go_button = new GameObject(), enum_btnType = type }).ToList();
        var view = new GameObject().AddComponent<TurnOnDisabledAbsentForModes>();
        SetField(view, "list_buttons", buttons);
        // VC asks for BTN_TI_OR_I2E, which is not a button in the list. The asserts show it
        // becoming BTN_TI or BTN_IE depending on the timing philosophy.
        SetField(view, "list_modeButtons", new List<ModeToButtonsClass>
        {
            new ModeToButtonsClass { str_modeName = "VC", list_buttonsToActivate = { BTN_RATE, BTN_VT, BTN_TI_OR_I2E } },
            new ModeToButtonsClass { str_modeName = "PC", list_buttonsToActivate = { BTN_PCONTROL } },
        });
        // Lists the active buttons in list order, joined by commas.
        string Shown() => string.Join(",", buttons.Where(b => b.go_button.activeSelf).Select(b => b.enum_btnType));

        // With the default TI_PAUSE timing, VC's entry shows BTN_TI.
        view.CallAfterButtonList();
        Assert.Equal("BTN_RATE,BTN_VT,BTN_TI", Shown());
        logic.ventModel.timingPhilosophy = VentConfigTimingPhilosophy.I2E_PAUSE;
        view.CallAfterButtonList();
        Assert.Equal("BTN_RATE,BTN_VT,BTN_IE", Shown());
        // bVirtual switches the lookup to VirtualVentilationMode, so the PC entry applies.
        SetField(view, "bVirtual", true);
        view.CallAfterButtonList();
        Assert.Equal("BTN_PCONTROL", Shown());
        // A mode with no entry leaves every button inactive.
        logic.parameterLogic.VirtualVentilationMode.name = "CPAP";
        view.CallAfterButtonList();
        Assert.Equal("", Shown());
    }

    [Fact]
    public void UIEventsHandsTheButtonToListeners()
    {
        // Raising the event with no listener attached must not throw.
        UIEvents.TriggerClosedByCancel(null);
        var button = new GameObject().AddComponent<Button>();
        Button heard = null;
        UIEvents.ButtonEvent listener = b => heard = b;
        UIEvents.ClosedByCancel += listener;
        UIEvents.TriggerClosedByCancel(button);
        // Unsubscribing before the assert keeps the static event from holding this listener into
        // later tests.
        UIEvents.ClosedByCancel -= listener;
        Assert.Same(button, heard);
    }

    [Fact]
    public void UnPauseOnClickSetsTheTimeScale()
    {
        // Called through IPointerClickHandler, as the event system would; the click takes the time
        // scale from 0 back to 1.
        IPointerClickHandler unpause = new GameObject().AddComponent<UnPauseOnClick>();
        Time.timeScale = 0;
        unpause.OnPointerClick(new PointerEventData());
        Assert.Equal(1f, Time.timeScale);
    }
}
