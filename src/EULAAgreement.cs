/*
 * Keeps a EULA checkbox in step with a PlayerPrefs int stored under str_keyName, where 1 means
 * agreed. Awake restores the saved state, treating a missing key as unchecked. Each call to
 * Checked saves the new value, rewires the button so its next click flips the state, and recolours
 * the box and outline.
 */
using UnityEngine;
using UnityEngine.UI;

public class EULAAgreement : MonoBehaviour
{
    [SerializeField]
    private Button btn_checkBox;
    [SerializeField]
    private Image img_checkBox;
    [SerializeField]
    private Color col_selected = Color.white;
    [SerializeField]
    private Outline ref_outline;

    public static string str_keyName = "EULAAgreement";
    private Color col_outlineOG = Color.white;

    private void Awake()
    {
        // Captured before any Checked call, because the unchecked branch overwrites the outline
        // colour with red.
        col_outlineOG = ref_outline.effectColor;
        if (PlayerPrefs.HasKey(str_keyName))
        {
            if(PlayerPrefs.GetInt(str_keyName).Equals(1))
            {
                Checked(true);
            }
            else
            {
                Checked(false);
            }

        }
        else //If we don't have a save then it's off by default
        {
            Checked(false);
            Debug.Log("SET TO false BY DEFAULT");
        }
        
    }

    public void Checked(bool toggle)
    {
        if(toggle)
        {
            PlayerPrefs.SetInt(str_keyName, 1);
            // Clearing first keeps a single runtime toggle listener, so one click flips the state
            // once instead of firing stacked handlers.
            btn_checkBox.onClick.RemoveAllListeners();
            btn_checkBox.onClick.AddListener(() => {
                Checked(false);
            });
            img_checkBox.color = col_selected;
            ref_outline.effectColor = col_outlineOG;
        }
        else
        {
            PlayerPrefs.SetInt(str_keyName, 0);
            btn_checkBox.onClick.RemoveAllListeners();
            btn_checkBox.onClick.AddListener(() => {
                Checked(true);
            });
            img_checkBox.color = Color.white;
            ref_outline.effectColor = Color.red;
            
        }
    }

    /// <summary>
    /// Reads PlayerPrefs rather than the image, so it reports the value saved by the last Checked
    /// call, defaulting to false.
    /// </summary>
    public bool IsEULAConfirmed()
    {
        if (PlayerPrefs.HasKey(str_keyName))
        {
            return PlayerPrefs.GetInt(str_keyName).Equals(1);
        }
        //if no save found then false
        return false;
    }

}
