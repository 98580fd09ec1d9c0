/*
 * Base class for an upgradeable ticket producer. It holds the UI references, ID and level, plus
 * the shared cost and production formulas built from GameData's constants, so GameData.instance
 * must be set whenever they run. Subclasses supply saving, loading and drawing. AnimalLevelUpCost
 * caches the current upgrade price that CheckForNextLevelAvaible compares with gold, so it has to
 * be recomputed after each level change.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class TicketAnimalAbstract : MonoBehaviour
{
    [Header("References")]
    public Text TextAnimalName;
    public Text TextAnimalSubname;
    public Text TextLevel;
    public Text TextUpgradeCost;
    public Text TextProduction;
    public Text TextCurrentProduction;
    [Space(5)]
    public Button ButtonBuyReference;

    [Header("Animal Data")]
    public int ID;
    public int AnimalLevel;
    public GameObject myVisualAnimal;

    [Space(10)]
    public string AnimalName;
    public string AnimalSubname;

    public abstract void CheckVisualVersionOfAnime();
    public abstract void LevelUp();
    public abstract void VisualUpdate();
    public abstract void LoadData();
    public abstract void SaveData();

    public BigNumberInterpreter AnimalLevelUpCost = new BigNumberInterpreter();

    /// <summary>
    /// Clearing the saved level is left to the override; this resets only level, cached cost and
    /// labels.
    /// </summary>
    public virtual void ResetData(){
        AnimalLevel = 0;
        AnimalLevelUpCost = CalculateUpgradeAnimalLvLCost();
        VisualUpdate();
    }

    /// <summary>
    /// Only logs missing references; execution continues.
    /// </summary>
    protected void CheckOnAwake(){
        if(TextAnimalName==null){
            Debug.LogError("'Text Name' ref in 'AnimalTicket' is null");
        }
        if(TextAnimalSubname==null){
            Debug.LogError("'Text Subname' ref in 'AnimalTicket' is null");
        }
        if(TextLevel==null){
            Debug.LogError("'Text level' ref in 'AnimalTicket' is null");
        }
        if(TextUpgradeCost==null){
            Debug.LogError("'Text upgrade cost' ref in 'AnimalTicket' is null");
        }
        if(TextProduction==null){
            Debug.LogError("'Text production' ref in 'AnimalTicket' is null");
        }
        if(TextCurrentProduction==null){
            Debug.LogError("'TextCurrentProduction' ref in 'AnimalTicket' is null");
        }
        
        if(ButtonBuyReference==null){
            Debug.LogError("'Button Reference' in 'AnimalTicket' is null");
        }
    }
    /// <summary>
    /// Also recolours the buy button with GameSettings' colours, always at alpha 1 from the
    /// three-argument Color. Without GameData it returns false and leaves the colour as is.
    /// </summary>
    public bool CheckForNextLevelAvaible(){ 
        if(GameData.instance!=null){
            if(GameData.instance.myGold>= AnimalLevelUpCost){
                ButtonBuyReference.GetComponent<Image>().color = new Color(GameSettings.instance.BuyAvaible.r,GameSettings.instance.BuyAvaible.g,GameSettings.instance.BuyAvaible.b);
                return true;
            }else{
                ButtonBuyReference.GetComponent<Image>().color = new Color(GameSettings.instance.BuyNotAvailble.r,GameSettings.instance.BuyNotAvailble.g,GameSettings.instance.BuyNotAvailble.b);
                return false;
            }
        }else{
            return false;
        }
    }
    
    /// <summary>
    /// Cost = 10 × 15^(ID−1) × 1.15^level. For ID 2 at level 3: 150 × 1.520875 = 228.13, which lies
    /// between 1 and 1000, so its decimal value is set to 0.
    /// </summary>
    public BigNumberInterpreter CalculateUpgradeAnimalLvLCost(){
        BigNumberInterpreter Cost = new BigNumberInterpreter( GameData.instance.CONST_FIST_ANIMAL_COST ) * BigNumberInterpreter.Pow(GameData.instance.CONST_ANIMAL_MULTIPLICATION_BY, ID-1);
        BigNumberInterpreter levelEffect = BigNumberInterpreter.Pow(GameData.instance.CONST_ANIMAL_NEXT_SPIECES, AnimalLevel); 
        BigNumberInterpreter result = Cost * levelEffect;
        if(result > 1 && result < 1000)
            result.SetDecimalValue(0);
        return result;
    }

    /// <summary>
    /// Per-second rate: ID 1 gives 0.1 × level, ID 2 gives 1 × level, higher IDs give 8 ×
    /// 5.7^(ID−3) × level. ID 4 at level 2 gives 5.7 × 16 = 91.2; level 0 returns a
    /// default-constructed value.
    /// </summary>
    public BigNumberInterpreter ProductivityTicketsPerSec(bool nextLevel=false){
        int level = AnimalLevel;
        if(nextLevel)
            level++;
            
        if(level==0)
            return new BigNumberInterpreter();
        if(ID==1)
            return new BigNumberInterpreter( 0.1f * level);
        if(ID==2)
            return new BigNumberInterpreter( 1.0f * level);
        
        BigNumberInterpreter result = BigNumberInterpreter.Pow(GameData.instance.COST_ANIMAL_EFFICIENCY_POW, ID-3);
        result *= 8 * level;
       
        
        return result;
    }
}
