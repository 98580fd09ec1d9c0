/*
 * Abstract Unity component shared by the zoo upgrade panels. It holds the panel's text and button
 * references, its level and its upgrade cost, and declares the level-up, display and
 * save/load/reset hooks that each subclass implements. Subclasses call CheckOnAwake to log missing
 * references. CheckForNextLevelAvaible reports whether the current gold covers the cost and tints
 * the button to match.
 */
using UnityEngine;
using UnityEngine.UI;

abstract public class TicketZooAbstract : MonoBehaviour {

    [Header("References")]
    public Text TextName;
    public Text TextAbout;
    public Text TextLevel;
    public Text TextUpgradeCost;
    public Text TextGoldPerClick;
    public Text TextCurrentGoldPerClick;
    [Space(5)]
    public UnityEngine.UI.Button ButtonReference;
    [Header("Data")]
    public int ZooLevel = 1;
    /// <summary>
    /// Set by a field initializer, so each component gets its own cost object, built from 10.
    /// </summary>
    public BigNumberInterpreter ClickerUpgradeCost = new BigNumberInterpreter(10);

    abstract public void LevelUp();
    abstract public void VisualUpdate();
    abstract public void LoadData();
    abstract public void SaveData();
    abstract public void ResetData();

    /// <summary>
    /// Only logs an error for each missing reference; it neither stops nor disables the component.
    /// </summary>
    protected void CheckOnAwake()
    {
        if (TextLevel == null)
            Debug.LogError("'Text level' ref in 'GoldFactoryCore' is null");
        if (TextUpgradeCost == null)
            Debug.LogError("'Text upgrade cost' ref in 'GoldFactoryCore' is null");
        if (TextGoldPerClick == null)
            Debug.LogError("'TextGoldPerClick' ref in 'GoldFactoryCore' is null");
        if (TextCurrentGoldPerClick == null)
            Debug.LogError("'TextCurrentGoldPerClick' ref in 'GoldFactoryCore' is null");
        if (ButtonReference == null)
            Debug.LogError("'Button Reference' in 'GoldFactoryCore' is null");
    }


    /// <summary>
    /// Besides returning the result, it recolours the button's Image on every call. The colours are
    /// rebuilt from r, g and b only, so the Color constructor sets alpha to 1 and any alpha in the
    /// settings colours is dropped.
    /// </summary>
    public bool CheckForNextLevelAvaible()
    {
        if (GameData.instance.myGold >= ClickerUpgradeCost)
        {
            ButtonReference.GetComponent<Image>().color = new Color(GameSettings.instance.BuyAvaible.r, GameSettings.instance.BuyAvaible.g, GameSettings.instance.BuyAvaible.b);
            return true;
        }
        else
        {
            ButtonReference.GetComponent<Image>().color = new Color(GameSettings.instance.BuyNotAvailble.r, GameSettings.instance.BuyNotAvailble.g, GameSettings.instance.BuyNotAvailble.b);
            return false;
        }

    }
}
