/*
 * Holds shared game state in one singleton: gold, diamonds, the deposit's current value and cap,
 * tuning constants, and the header and deposit labels. The myGold and myTicketsInDepo properties
 * redraw their labels on each assignment, and setting the deposit also rebuilds the cap from
 * AnimalTicketManager's total production and clamps to it. Deposit upgrades spend diamonds and
 * refresh the cost label and TicketDeposit's button. saveData writes the values to PlayerPrefs.
 */
using UnityEngine;

using UnityEngine.UI;

public class GameData : MonoBehaviour
{
    public static GameData instance = null;

    public Button ButtonBuyReference;
    
    [Header("-- TEXT PIN")]
    public Text TextHeaderGold;
    public Text TextHeaderDiamond;
    public Text TextDepositCurrent;
    public Text TextDepositLimit;
    public Text TextDepositUpgradeLevelCost;

    public int totalClicks;

    public int myDiamonds;

    public int DepositUpgradeLevel;
    public int DepositUpgradeLevelCost;

    private float LocalTime;

    [Header("CORE")]
    private BigNumberInterpreter _myGold = new BigNumberInterpreter();
    
    
    

    [Header("-- DEPOSIT")]
    public bool isDepoFull;
    /// <summary>
    /// Public field, so direct writes skip the clamp and label update that myTicketsInDepo
    /// performs.
    /// </summary>
    public BigNumberInterpreter _depositCurrentVal = new BigNumberInterpreter();
    public BigNumberInterpreter _depositMaxValue = new BigNumberInterpreter();

    [Header("-- REST")]
    public bool isOptionPopupOpen;
    
    
    [Header("---------------- CORE READONLY SETTINGS! ----------------")]
    [Header("-- about upgrade")]
    public readonly int CONST_FIST_ANIMAL_COST = 10;
    public readonly int CONST_ANIMAL_MULTIPLICATION_BY = 15;
    /// <summary>
    /// Per-level growth factor of an animal's upgrade cost in CalculateUpgradeAnimalLvLCost.
    /// </summary>
    public readonly float CONST_ANIMAL_NEXT_SPIECES = 1.15f;
    public readonly float COST_ANIMAL_EFFICIENCY_POW = 5.7f;
    public readonly int BASE_UPGRADE_COST = 25;
    
    [Space(5)]
    public readonly float CONST_FULL_DEPOSIT_TIME_LEFT = 10.0f;
    public readonly float CONST_SECONDS_IN_MINUTES =  60.0f;
    

    [Space(20)]
    [Header("-- for managers")]
    public string TICKET_ANIMAL_TAG_NAME = "TicketUpgrader";

    /// <summary>
    /// Compound updates such as "myGold -= cost" go through this setter, so each purchase also
    /// redraws the gold label.
    /// </summary>
    public BigNumberInterpreter myGold{get{return _myGold;} set{_myGold=value; TextHeaderGold.text = _myGold.ToString(false);}}
    /// <summary>
    /// Order matters: the value is stored, CheckMyDepo rebuilds the cap and clamps, and only then
    /// is the clamped value shown.
    /// </summary>
    public BigNumberInterpreter myTicketsInDepo{get{return _depositCurrentVal;} set{ _depositCurrentVal = value; CheckMyDepo(); TextDepositCurrent.text = _depositCurrentVal.ToString(false);}}
    /// <summary>
    /// The comparison is strict: with a cap of 50, storing 60 clamps to 50 and sets isDepoFull,
    /// while storing exactly 50 leaves isDepoFull false.
    /// </summary>
    private void CheckMyDepo(){
        IncreaseDeposit();
        if(_depositCurrentVal > _depositMaxValue) {
            _depositCurrentVal = _depositMaxValue;
            isDepoFull = true;
        }else{
            isDepoFull = false;
        }
    }
    /// <summary>
    /// Cap = total tickets per second × 60 × 10 × DepositUpgradeLevel; a rate of 2 at level 1 gives
    /// 1200. When the product is below 1, as with no animals or level 0, the cap falls back to 50.
    /// </summary>
    public void IncreaseDeposit(){
        BigNumberInterpreter holder = AnimalTicketManager.instance.CountAllAnimalTickets();
        holder *=  instance.CONST_SECONDS_IN_MINUTES * (instance.CONST_FULL_DEPOSIT_TIME_LEFT * instance.DepositUpgradeLevel);
        if(holder>= new BigNumberInterpreter(1)){
            instance._depositMaxValue = holder;
        }else{
            instance._depositMaxValue = new BigNumberInterpreter(50);
        }
        instance.TextDepositLimit.text = _depositMaxValue.ToString(true);
    }
    /// <summary>
    /// Charges DepositUpgradeLevel × 25 diamonds before raising the level, so going from level 2 to
    /// 3 costs 50; AddDiamonds takes the negative amount and refreshes the labels.
    /// </summary>
    public void upgradeDeposit(){
        AddDiamonds(-(DepositUpgradeLevel*BASE_UPGRADE_COST));
        DepositUpgradeLevel++;
        IncreaseDeposit();
        updateVisualDepositLabel();
    }
    /// <summary>
    /// Shows the price of the next upgrade at the current level, the same amount upgradeDeposit
    /// will charge; TicketDeposit.instance must exist.
    /// </summary>
    public void updateVisualDepositLabel(){
        DepositUpgradeLevelCost = DepositUpgradeLevel*BASE_UPGRADE_COST;
        TextDepositUpgradeLevelCost.text = DepositUpgradeLevelCost.ToString();
        TicketDeposit.instance.updateUpgradeDeposiotButtonStatus();
    }


    private void Awake()
    {
        if(instance==null){
            instance = this;
        }
    }
    /// <summary>
    /// The deposit cap is not saved because IncreaseDeposit rebuilds it from animal production.
    /// Gold and deposit are each stored as two strings: ToString(true), or below 1000 the whole part
    /// alone (ToString(true) rounds 12.96 up to "13"), and the decimal value.
    /// </summary>
    public void saveData(){
        PlayerPrefs.SetString("myGoldValue", _myGold.GetValue() < 1000 ? _myGold.GetValue().ToString() : _myGold.ToString(true));
        PlayerPrefs.SetString("myGoldDecimal", _myGold.GetDecimalValue().ToString());

        PlayerPrefs.SetString("DepoCurrValue", _depositCurrentVal.GetValue() < 1000 ? _depositCurrentVal.GetValue().ToString() : _depositCurrentVal.ToString(true));
        PlayerPrefs.SetString("DepoCurrDecimal", _depositCurrentVal.GetDecimalValue().ToString());

        // Integer values are stored directly under their own keys.
        PlayerPrefs.SetInt("DiamondsAmount", myDiamonds);
        PlayerPrefs.SetInt("DepositUpgradeLevel", DepositUpgradeLevel);
        PlayerPrefs.SetInt("totalClicks", totalClicks);

    }

    /// <summary>
    /// Labels are filled from the backing fields, so no setter runs and the deposit cap is not
    /// rebuilt here.
    /// </summary>
    void Start()
    {
        LocalTime = 0;
        TextHeaderDiamond.text = myDiamonds.ToString();
        TextHeaderGold.text = _myGold.ToString(false);
        TextDepositCurrent.text = _depositCurrentVal.ToString(false);
        TextDepositLimit.text = _depositMaxValue.ToString(true);
    }

    /// <summary>
    /// Negative values subtract; each change also redraws the deposit upgrade label and button.
    /// </summary>
    public void AddDiamonds(int value){
        myDiamonds += value;
        TextHeaderDiamond.text = myDiamonds.ToString();
        updateVisualDepositLabel();
    }

    void Update()
    {
        LocalTime += Time.deltaTime;
        if(LocalTime >= 0.2f){
        }
    }
}
