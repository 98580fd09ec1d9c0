/*
 * Shared UI settings singleton: button colours, floating clicker text parameters and ticket scale
 * and rotation ranges read by other scripts. It also opens and closes the settings box while
 * keeping GameData's isOptionPopupOpen flag in step, and at start hides the box and locks the
 * screen to portrait.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public static GameSettings instance = null;
    [Header("BOX!")]
    public GameObject mySettingsBox;
    

    [Space(25)]
    [Header("Button colors")]
    public Color BuyAvaible;
    public Color BuyNotAvailble;
    public Color BuyDisabled;

    /// <summary>
    /// Serialized, so the Inspector value overrides this initializer.
    /// </summary>
    public bool DEBUG = true;

    [Header("Clicker settings")]
     [Range(14,48)]
    public int ClickerFontSize = 32;
    public Vector2 ClickerFadeSpeed = new Vector2(0.1f,2f);

    public Vector2 ClickerGravity = new Vector2(-1f,-6f);

    public float ClickerDestroyTime = 2f;

    [Space(10)]
    [Header("Ticker settings")]
    public Vector2 TicketScaleRange = new Vector2(0.3f,0.5f);
    public Vector2 TicketRotationRange = new Vector2(-180f,180f);

    /// <summary>
    /// Both methods need GameData.instance to be set, since they write its popup flag.
    /// </summary>
    public void SettingBoxOpen(){
        mySettingsBox.SetActive(true);
        GameData.instance.isOptionPopupOpen = true;
    }
    public void SettingBoxClose(){
        mySettingsBox.SetActive(false);
        GameData.instance.isOptionPopupOpen = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The box always starts hidden, matching isOptionPopupOpen's default of false.
        mySettingsBox.gameObject.SetActive(false);
        Screen.orientation = ScreenOrientation.Portrait;
    }
    void Awake()
    {
        if(instance==null){
            instance = this;
        }
        else if(instance!=this){
            Destroy(this.gameObject);
        }
    }
}
