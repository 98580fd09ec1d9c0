/*
 * One buyable animal that produces tickets. Its level is saved under "AnimalTicket" plus its ID,
 * its labels show level, cost and production, and its model is shown only at level 1 or above.
 * Start loads the level, caches the cost, draws the labels and then rechecks affordability every
 * 0.3 seconds to recolour the buy button. LevelUp spends gold, raises the level, saves it and
 * rebuilds GameData's deposit cap.
 */
using UnityEngine;
using UnityEngine.UI;

public class TicketAnimal : TicketAnimalAbstract
{
    public string AnimalType;
    public string AnimalSubType;
    void Awake()
    {
        CheckOnAwake();
    }

    protected void Start()
    {
        
        LoadData();
        AnimalLevelUpCost = CalculateUpgradeAnimalLvLCost();
        VisualUpdate();
        CheckVisualVersionOfAnime();
        
        TextAnimalName.text = AnimalName;
        TextAnimalSubname.text = AnimalSubname;
        InvokeRepeating("CheckForNextLevelAvaible", 0.0f, 0.3f);
        
    }
    public override void LoadData(){
        // A missing key yields 0, so an animal not yet bought starts at level 0.
        AnimalLevel = PlayerPrefs.GetInt("AnimalTicket"+ID);
    }
    public override void SaveData(){
        PlayerPrefs.SetInt("AnimalTicket"+ID, AnimalLevel);
    }

    public override void ResetData(){
        base.ResetData();
        PlayerPrefs.SetInt("AnimalTicket"+ID, 0);
        CheckVisualVersionOfAnime();
    }
    public override void CheckVisualVersionOfAnime(){
        if(AnimalLevel>0){
            myVisualAnimal.gameObject.SetActive(true);
        }
        else{
            myVisualAnimal.gameObject.SetActive(false);
        }
    }

    public override void LevelUp()
    {
        if(!CheckForNextLevelAvaible())
            return;
            
        // Charged at the level before the increment; the next line caches the price of the
        // following level.
        GameData.instance.myGold -= CalculateUpgradeAnimalLvLCost();
        AnimalLevel++;
        AnimalLevelUpCost = CalculateUpgradeAnimalLvLCost();


        // The null check lets animals level up in a scene without a zoo.
        if(TicketZoo.instance!=null)
            TicketZoo.instance.VisualUpdate();
        

        VisualUpdate();
        SaveData();
        // A higher level raises total production, and the deposit cap is derived from it.
        GameData.instance.IncreaseDeposit();
        CheckVisualVersionOfAnime();
    }
    public override void VisualUpdate(){
        CheckForNextLevelAvaible();
        
        TextLevel.text = AnimalLevel.ToString();
        TextUpgradeCost.text = CalculateUpgradeAnimalLvLCost().ToString(true)+"$";
        // The preview uses level + 1 through the nextLevel flag.
        TextProduction.text = "next level: "+ ProductivityTicketsPerSec(true).ToString(true) +" tickets/s";
        TextCurrentProduction.text = "actual income: "+ ProductivityTicketsPerSec().ToString(true) +" tickets/s";
    }
}
