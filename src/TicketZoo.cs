/*
 * Click-value upgrade kept as a singleton, its level saved under "TicketZoo" with default 1 and
 * capped at 10. Gold per click is (2 + 0.01 × sum of all animal levels) raised to level − 1, and
 * the upgrade costs 10^(level + 1). Start loads the level, computes the cost, draws, draws again
 * after one second and rechecks affordability every 0.5 seconds. LevelUp spends gold, saves and
 * redraws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TicketZoo : TicketZooAbstract
{
    
    public static TicketZoo instance;
    private static readonly int CONST_MAX_ZOO_LEVEL = 10;
    
    private void Awake() {
        if(instance==null){
            instance = this;
        }
        else if(instance!=this){
            Destroy(this.gameObject);
        }
        CheckOnAwake();
    }

    // Start is called before the first frame update
    void Start()
    {
        LoadData();
        GetMyUpgradeCost();
        // Start order across objects is not fixed, so animal levels may load after this; the
        // delayed redraw picks them up.
        StartCoroutine(VisualUpdateAfterSecond());
        VisualUpdate();
        InvokeRepeating("CheckForNextLevelAvaible", 0.5f, 0.5f);
    }

    IEnumerator VisualUpdateAfterSecond(){
        yield return new WaitForSeconds(1f);
        VisualUpdate();
        yield break;
    }

    public override void LoadData(){
        ZooLevel = PlayerPrefs.GetInt("TicketZoo",1);
    }
    public override void SaveData(){
        PlayerPrefs.SetInt("TicketZoo", ZooLevel);
    }

    public override void ResetData(){
        PlayerPrefs.SetInt("TicketZoo",  1);
        ZooLevel= 1;
        GetMyUpgradeCost();
        VisualUpdate();
    }

    public BigNumberInterpreter ReturnClickValue(bool nextLevel=false){
        if(nextLevel){
            // Example: animal levels summing to 50 give a base of 2.5; at zoo level 3 the current
            // value is 2.5² = 6.25 and the next is 2.5³ = 15.625. At level 1 the exponent is 0, so
            // a click is worth 1.
            return BigNumberInterpreter.Pow( 2 + AnimalTicketManager.instance.GetSumOfAllBoughedAnimals() * 0.01f , ZooLevel );
        }
        return BigNumberInterpreter.Pow( 2 + AnimalTicketManager.instance.GetSumOfAllBoughedAnimals() * 0.01f , ZooLevel-1 );
    }

    public override void LevelUp(){
        if(!CheckForNextLevelAvaible())
            return;
        // At the cap no gold is taken and the level stays at 10.
        if(ZooLevel == CONST_MAX_ZOO_LEVEL)
            return;
        GameData.instance.myGold -= ClickerUpgradeCost;
        ZooLevel++;
        
        SaveData();
        GetMyUpgradeCost();
        VisualUpdate();
    }

    public override void VisualUpdate(){
        TextName.text = "ZOO";
        
        // At the cap both cost and next-level text read MAX, while the current per-click line is
        // still shown.
        if(ZooLevel!= CONST_MAX_ZOO_LEVEL ){
            TextUpgradeCost.text = ClickerUpgradeCost.ToString(true)+"$";
            TextCurrentGoldPerClick.text = "next level: "+ReturnClickValue(true).ToString(false)+"$ per click"; 
            
        }
        else{
            TextUpgradeCost.text = "MAX";
            TextCurrentGoldPerClick.text = "MAX"; 
        }
        TextLevel.text = ZooLevel.ToString();
        
        TextGoldPerClick.text = "+ " + ReturnClickValue().ToString(false) + "$ per click"; 
    }
    /// <summary>
    /// Level 1 costs 10² = 100 and level 9 costs 10^10.
    /// </summary>
    private void GetMyUpgradeCost(){
        ClickerUpgradeCost.SetZero();
        ClickerUpgradeCost = BigNumberInterpreter.Pow(10.0f, ZooLevel+1);
    }
}
