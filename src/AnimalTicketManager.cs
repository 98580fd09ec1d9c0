/*
 * Keeps one shared manager that finds every object tagged with GameData's ticket tag the first
 * time it is needed and totals values over their TicketAnimal components. It gives the summed
 * animal levels, which TicketZoo uses to scale gold per click, and the summed tickets per second,
 * which GameData uses to size the deposit cap. ResetAllData resets each animal in the array.
 */
using UnityEngine;

public class AnimalTicketManager : MonoBehaviour
{
    /// <summary>
    /// Awake keeps the first instance; any later copy destroys its whole GameObject.
    /// </summary>
    public static AnimalTicketManager instance = null;
    public GameObject[] AnimalTicketContainer;
    

   /// <summary>
   /// Seconds accumulated in Update, set back to zero once they reach one second.
   /// </summary>
   float LocalTime;
    void Awake()
    {
        if(instance==null){
            instance = this;
        }
        else if(instance!=this){
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        LocalTime=0;
    }

    // Update is called once per frame
    void Update()
    {
        LocalTime += Time.deltaTime;
        if(LocalTime >= 1f){
            LocalTime = 0;
            
        }
    }

    /// <summary>
    /// Searches the scene only while the array is empty, so an array filled in the Inspector is
    /// kept and the search runs at most once. It reads the tag from GameData.instance, which must
    /// already be set.
    /// </summary>
    void loadAnimalTicketContainer(){
        if(AnimalTicketContainer.Length==0)
            AnimalTicketContainer = GameObject.FindGameObjectsWithTag(GameData.instance.TICKET_ANIMAL_TAG_NAME);
                        
    }
    /// <summary>
    /// Adds plain levels, for example animals at levels 3, 0 and 5 give 8.
    /// </summary>
    public int GetSumOfAllBoughedAnimals(){
        int sum = 0;
        loadAnimalTicketContainer();
        foreach(GameObject AnimalTicketObject in AnimalTicketContainer){
            sum+= AnimalTicketObject.GetComponent<TicketAnimal>().AnimalLevel;
        }
        return sum;
    }
    public BigNumberInterpreter CountAllAnimalTickets(){
        BigNumberInterpreter sum = new BigNumberInterpreter();
        loadAnimalTicketContainer();
        foreach(GameObject AnimalTicketObject in AnimalTicketContainer){
            sum+= AnimalTicketObject.GetComponent<TicketAnimal>().ProductivityTicketsPerSec();
        }
        return sum;
    }
    /// <summary>
    /// Uses the array as it stands, without calling loadAnimalTicketContainer.
    /// </summary>
    public void ResetAllData(){
        foreach(GameObject AnimalTicketObject in AnimalTicketContainer){
            
            AnimalTicketObject.GetComponent<TicketAnimal>().ResetData();
        }
    }
}
