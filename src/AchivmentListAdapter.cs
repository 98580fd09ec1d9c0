/*
 * Builds the achievement screen: an AchievParser made in Start from a TextAsset supplies the
 * achievement models, and UpdateList checks each one against the current game state, sorts them
 * and spawns one row prefab per model under the content rect. Before any achievement is checked,
 * UpdateList stores GameData's click total, which the click check then reads. Pressing the button
 * on an unlocked row marks it finished, stores a PlayerPrefs flag, rebuilds the list, spawns a
 * reward effect on the tagged canvas and adds the reward to GameData's diamonds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Events;

public class AchivmentListAdapter : MonoBehaviour
{

    /// <summary>
    /// Wraps one spawned row; the constructor looks up four Text components by child path, so every
    /// row prefab needs Header/HeaderTitle, Header/RewardAmountText, Background/Subtitle and
    /// Background/TextContent, or Find returns null and GetComponent throws a
    /// NullReferenceException.
    /// </summary>
    public class AchivmentModelView
    {
        public Text headerText;
        public Text subtitleText;
        public Text contentText;
        public Text rewardText;
        public bool active;
        public int ID;
        public Button button;

        // How to end achievment
        public string AchivmentType;
        public string AchivmentAnimalSubtitle;
        public int Progress;  

        public AchivmentModelView(Transform rootView)
        {
            headerText = rootView.Find("Header/HeaderTitle").GetComponent<Text>();
            rewardText = rootView.Find("Header/RewardAmountText").GetComponent<Text>();
            subtitleText = rootView.Find("Background/Subtitle").GetComponent<Text>();
            contentText = rootView.Find("Background/TextContent").GetComponent<Text>();

        }
    }

    /// <summary>
    /// Set by the first Awake only; a later adapter leaves it pointing at the first one.
    /// </summary>
    public static AchivmentListAdapter instance = null;
    public RectTransform unfinishedPrefab;
    public RectTransform finishedPrefab;
    public ScrollRect scrollView;
    public RectTransform content;
    public TextAsset achiveParserFile;
    /// <summary>
    /// Created in Start, so UpdateList must not run before Start when it has to load data.
    /// </summary>
    private AchievParser achievParser;
    /// <summary>
    /// Kept between rebuilds, so Finished flags set by a claim survive a rebuild that does not
    /// reload.
    /// </summary>
    public List<AchivmentModel> items;
    public List<AchivmentModelView> views = new List<AchivmentModelView>();
    public GameObject VisualEffect;
    private GameObject myCanvas;
    /// <summary>
    /// Snapshot of GameData.totalClicks taken at the start of each UpdateList and read by the click
    /// check.
    /// </summary>
    private int actualClicksCounter;
    // Animals of each category
    private Dictionary<string, string[]> AnimalsCategory = new Dictionary<string, string[]>()
    {
        {"farm", new string[]{ "horse", "sheep", "goat", "chicken"} },
        {"mountain", new string[]{ "groundhog", "eagle", "llama", "cougar"} },
        {"savannah", new string[]{ "giraffe", "hyena", "elephant", "lion"} },
        {"jungle", new string[]{ "toucan", "anaconda", "tiger", "gorilla"} },
        {"polar", new string[]{ "arctic fox", "penguin", "snowy owl", "polar bear"} }
    };

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // The reward effect spawned on a claim is parented under this tagged canvas.
        myCanvas = GameObject.FindGameObjectWithTag("CanvasOnScreen");
        if (VisualEffect == null)
        {
            Debug.LogError("There is a empty error!");
        }
    }

    void Start()
    {
        achievParser = new AchievParser(achiveParserFile);
        // Passing true forces the first load from the parser.
        UpdateList(true);
    }



    void Update()
    {

    }


    /// <summary>
    /// loadData default value is false
    /// </summary>
    /// <param name="loadData"></param>
    public void UpdateList(bool loadData = false)
    {
        actualClicksCounter = GameData.instance.totalClicks;

        // Reloads when asked or when no list exists yet; otherwise the in-memory models, with any
        // claims already made, are reused.
        if (loadData || items == null)
        {
            items = achievParser.LoadData();
        }
        else
        {
            Debug.Log("Data updated");
        }

        // Destroy is deferred to the end of the frame, so old rows stay in the hierarchy until
        // then.
        foreach (Transform child in content)
        {
            Destroy(child.gameObject);
            views.Clear();
        }

        foreach (var item in items)
        {
            // Availability is recomputed on every rebuild from current clicks, tickets and zoo
            // level.
            item.active = checkIfAchievmentActivate(item);
        }

        // Booleans sort false before true, so descending puts finished rows first, then unlocked
        // ones, then locked ones, each group by rising reward; e.g. locked(5), unlocked(30),
        // finished(50), unlocked(10) become finished(50), unlocked(10), unlocked(30), locked(5).
        items = items.OrderByDescending(item => item.Finished)
                                    .ThenByDescending(item => item.active)
                                    .ThenBy(item => item.Reward).ToList();

        foreach (var item in items)
        {
            GameObject go;

            if (item.Finished)
            {
                go = Instantiate(finishedPrefab.gameObject);
            }
            else
            {
                go = Instantiate(unfinishedPrefab.gameObject);

            }

            // Passing false keeps the prefab's local layout values under the content rect.
            go.transform.SetParent(content, false);
            AchivmentModelView view = InitializeItemView(go, item);
            views.Add(view);
        }

    }

    /// <summary>
    /// Copies the model's fields into a new view and fills its texts; unfinished rows also get
    /// their button from the second child of the row's second child, so the unfinished prefab must
    /// keep that child order.
    /// </summary>
    private AchivmentModelView InitializeItemView(GameObject viewGameObject, AchivmentModel item)
    {
        var view = new AchivmentListAdapter.AchivmentModelView(viewGameObject.transform);
        view.Progress = item.Progress;
        view.AchivmentAnimalSubtitle = item.AchivmentAnimalSubtitle;
        view.AchivmentType = item.AchivmentType;
        view.active = item.active;
        view.headerText.text = item.Title;
        view.subtitleText.text = FormatObjectivCorrectly(item);
        view.contentText.text = item.Description;
        view.rewardText.text = item.Reward.ToString();

        if (!item.Finished)
        {
            var blurPanel = viewGameObject.transform.GetChild(1).gameObject;
            var purchasebutton = blurPanel.transform.GetChild(1).gameObject;
            view.button = purchasebutton.GetComponent<Button>();
            // The lambda captures this model, so a click claims the right achievement however the
            // list is later reordered.
            view.button.onClick.AddListener(() =>
            {
                ActivateAchivmentOnButtonClick(item);
            });
            if (view.active)
            {
                view.button.interactable = true;
                view.active = true;

            }
            else
            {
                view.button.interactable = false;
            }
        }

        return view;
    }

    /// <summary>
    /// Builds the objective line from type and Progress; e.g. Animal with 3 and "horse" gives
    /// "Collect 3 horses", with 1 gives "Collect 1 horse"; "Zagrody" with "farm" gives "Collect 1
    /// horse 1 sheep 1 goat 1 chicken"; an unknown type keeps the error text.
    /// </summary>
    private string FormatObjectivCorrectly(AchivmentModel item)
    {
        string returnString = "ERROR - Subtitile Unhandled";
        if (item.AchivmentType == "Animal")
        {
            returnString = "Collect " + item.Progress + " " + item.AchivmentAnimalSubtitle;
            if (item.Progress != 1)
            {
                returnString += "s";
            }
        }
        else if (item.AchivmentType == "Clicks")
        {
            returnString = "Tap " + item.Progress + " times ";
        }
        else if (item.AchivmentType == "Zoo Level")
        {
            returnString = "Improve your Zoo to " + item.Progress + " level";
        }
        else if (item.AchivmentType == "Zagrody")
        {
            returnString = "Collect";
            for (int i = 0; i < AnimalsCategory[item.AchivmentAnimalSubtitle].Length; i++)
            {
                returnString = returnString + " 1 " + AnimalsCategory[item.AchivmentAnimalSubtitle][i];
            }
        }
        else if (item.AchivmentType == "AllKind")
        {
            returnString = "Collect at least 2 animal of every kind";

        }

        return returnString;
    }

    /// <summary>
    /// The flag is stored under "AchiveID" plus the ID (ID 7 gives "AchiveID7") before UpdateList
    /// rebuilds, so the rebuilt list already shows this row as finished.
    /// </summary>
    private void ActivateAchivmentOnButtonClick(AchivmentModel item)
    {
        item.Finished = true;
        PlayerPrefs.SetInt("AchiveID" + item.ID, 1);
        UpdateList();

        Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        BigNumberInterpreter plusValue = new BigNumberInterpreter(item.Reward);
        GameObject NewPowerUpText = Instantiate(VisualEffect);
        NewPowerUpText.GetComponent<VisualClickedSettings>().ChangeColor(Color.blue);
        NewPowerUpText.GetComponent<VisualClickedSettings>().InitNew(plusValue);
        // The mouse world point times 40 is set while the effect has no parent; SetParent with
        // false then keeps these numbers as its local position on the canvas.
        NewPowerUpText.transform.position = new Vector3(MousePos.x * 40f, MousePos.y * 40f, 0f);
        NewPowerUpText.transform.SetParent(myCanvas.transform, false);

        GameData.instance.AddDiamonds(item.Reward);
    }


    /// <summary>
    /// Dispatches on AchivmentType; an unknown type is never unlocked.
    /// </summary>
    private bool checkIfAchievmentActivate(AchivmentModel model)
    {
        if (model.AchivmentType == "Animal")
        {
            return CheckAnimalProgress(model.AchivmentAnimalSubtitle, model.Progress);
        }
        else if (model.AchivmentType == "Clicks")
        {
            return CheckClicksProgress(model.Progress, actualClicksCounter);
        }
        else if (model.AchivmentType == "Zagrody")
        {
            return CheckHomesteadsProgress(model.AchivmentAnimalSubtitle);
        }
        else if (model.AchivmentType == "AllKind")
        {
            return CheckAllKindsProgress();
        }
        else if (model.AchivmentType == "Zoo Level")
        {
            return CheckZooProgress(model.Progress);
        }
        else
        {
            return false;
        }
    }

    private bool CheckZooProgress(int progress)
    {
        return TicketZoo.instance.ZooLevel >= progress;
    }

    /// <summary>
    /// E.g. Progress 100 with 120 stored clicks returns true.
    /// </summary>
    private bool CheckClicksProgress(int progressMax, int actualClicksStatus)
    {
        return actualClicksStatus >= progressMax;
    }

    /// <summary>
    /// Only the first ticket whose AnimalType matches decides; if no ticket matches, the result is
    /// false.
    /// </summary>
    public bool CheckAnimalProgress(string animalName, int progressMax)
    {
        foreach (GameObject go in AnimalTicketManager.instance.AnimalTicketContainer)
        {
            if (go.GetComponent<TicketAnimal>().AnimalType == animalName)
            {
                return go.GetComponent<TicketAnimal>().AnimalLevel >= progressMax;
            }
        }
        return false;
    }

    /// <summary>
    /// True only when every animal ticket has level 2 or more; an empty container also gives true.
    /// </summary>
    public bool CheckAllKindsProgress()
    {
        foreach (GameObject go in AnimalTicketManager.instance.AnimalTicketContainer)
        {
            if (go.GetComponent<TicketAnimal>().AnimalLevel < 2)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Every ticket of the given subtype needs level 1 or more; with no ticket of that subtype the
    /// result is true.
    /// </summary>
    public bool CheckHomesteadsProgress(string whatKind)
    {
        foreach (GameObject go in AnimalTicketManager.instance.AnimalTicketContainer)
        {
            if (go.GetComponent<TicketAnimal>().AnimalSubType == whatKind)
            {
                if (go.GetComponent<TicketAnimal>().AnimalLevel < 1)
                {
                    return false;
                }
            }
        }
        return true;
    }


}
