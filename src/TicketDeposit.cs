/*
 * Runs the ticket jar. Every second it adds the animal tickets' per-second total to GameData's
 * deposit. It spawns falling ticket sprites at a rate that depends on that total, and each frame
 * it sets the jar's fill sprite to a height matching the deposit's share of its maximum. PayOut
 * moves the deposit into gold, saves, throws a burst of tickets and may show an interstitial
 * through the AdsHelper found at Start. A static instance points at the one jar; a second jar
 * destroys its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TicketDeposit : MonoBehaviour
{
    public static TicketDeposit instance = null;
    public Button upgradeDepoDepositButton;
    private GameObject adsObject;
    private AdsHelper adsHelper;
    [Header("Ticket list")]
    public GameObject[] TicketObjectList;
    [Header("Respawn tickets beetween pos")]
    public Transform TicketPosLeft;
    public Transform TicketPosRight;
    [Space(20)]
    [Header("Settings")]
    public SpriteRenderer myJarSprite;
    public float myMoneyHeight;
    public float MoneyMovingSpeed;
    public bool CanPayOut;
    public bool IsMoving;
    public bool RespawnFromTop;
    public float moveTarget;
    private float LocalTimeTicket;
    private float addTicketTimer;
    /// <summary>
    /// A duplicate destroys its object, but Destroy is deferred, so the checks below still run for
    /// it.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        if (myJarSprite == null)
        {
            Debug.LogError("Empty myJarSprite!");
        }
        if (TicketPosLeft == null || TicketPosRight == null)
        {
            Debug.LogError("Ticket Transform Left or Right is empty.");
        }
        if (upgradeDepoDepositButton == null)
        {
            Debug.LogError("ERROR upgradeDepoDepositButton is null");
        }
        RespawnFromTop = true;
        LocalTimeTicket = 0f;
    }

    void Start()
    {
        SetMoveMoneyTarget();

        // An object named AdsHandler carrying AdsHelper must exist in the scene, or Start throws.
        adsObject = GameObject.Find("AdsHandler");
        adsHelper = adsObject.GetComponent<AdsHelper>();

        updateUpgradeDeposiotButtonStatus();
        if (upgradeDepoDepositButton)
        {
            upgradeDepoDepositButton.onClick.AddListener(() =>
            {
                UpgradeDepoForDiamond();
            });
        }
    }

    private void UpgradeDepoForDiamond()
    {
        GameData.instance.upgradeDeposit();
    }

    /// <summary>
    /// This is only called here from Start, so other callers must call it again whenever diamonds
    /// or the upgrade level change.
    /// </summary>
    public void updateUpgradeDeposiotButtonStatus()
    {
        // Cost grows linearly with level, e.g. level 3 needs 3 × 25 = 75 diamonds.
        if (GameData.instance.myDiamonds >= (GameData.instance.BASE_UPGRADE_COST * GameData.instance.DepositUpgradeLevel))
        {
            upgradeDepoDepositButton.interactable = true;
        }
        else
        {
            upgradeDepoDepositButton.interactable = false;
        }
    }

    /// <summary>
    /// Adds xTimes seconds' worth of income at once; e.g. 12 per second with xTimes 3 adds 36.
    /// </summary>
    public void AddXTimesToDepo(int xTimes)
    {
        BigNumberInterpreter valueToAdd = AnimalTicketManager.instance.CountAllAnimalTickets();
        valueToAdd *= xTimes;
        GameData.instance.myTicketsInDepo += valueToAdd;
    }

    void Update()
    {
        addTicketTimer += Time.deltaTime;
        // The timer is reduced by 1, so the time over one second counts toward the next tick.
        if (addTicketTimer >= 1.0f)
        {
            BigNumberInterpreter valueToAdd = AnimalTicketManager.instance.CountAllAnimalTickets();
            GameData.instance.myTicketsInDepo += valueToAdd;
            addTicketTimer -= 1f;
        }

        // Picks the spawn interval from income: no income waits 9999 seconds, under one per second
        // waits 1.5, 1 to under 2 waits 0.7, 2 to under 200 waits 0.4, and higher waits 0.3.
        LocalTimeTicket -= Time.deltaTime;
        if (LocalTimeTicket <= 0f)
        {
            BigNumberInterpreter ticketsPerSec = AnimalTicketManager.instance.CountAllAnimalTickets();
            if (ticketsPerSec.GetValue() == BigInteger.Zero && ticketsPerSec.GetDecimalValue() == 0f)
            {
                LocalTimeTicket = 9999f;
            }
            else if (ticketsPerSec.GetValue() == BigInteger.Zero && ticketsPerSec.GetDecimalValue() > 0f)
            {
                RespawnTicketObject(Vector3.zero);
                LocalTimeTicket = 1.5f;
            }
            else if (ticketsPerSec.GetValue() < 2 && ticketsPerSec.GetValue() >= 1)
            {
                RespawnTicketObject(Vector3.zero);
                LocalTimeTicket = 0.7f;
            }
            else if (ticketsPerSec.GetValue() < 200 & ticketsPerSec.GetValue() >= 2)
            {
                RespawnTicketObject(Vector3.zero);
                LocalTimeTicket = 0.4f;
            }
            else
            {
                RespawnTicketObject(Vector3.zero);
                LocalTimeTicket = 0.3f;
            }
        }

        if (LocalTimeTicket <= 0f && RespawnFromTop)
        {
            LocalTimeTicket = Random.Range(0.6f, 1.3f);
        }

        if (IsMoving)
        {
            VisualPayOutMoney();
        }

        // VisualCheckOutMoney then sets the sprite to the target height, so each frame ends with
        // the jar matching the current fill.
        IsMoving = true;
        SetMoveMoneyTarget();
        VisualCheckOutMoney();

    }

    /// <summary>
    /// Int Random.Range excludes the upper bound, so the index is valid only when TicketObjectList
    /// holds at least one prefab.
    /// </summary>
    private int GetRandomTicketIndex()
    {
        return Random.Range(0, TicketObjectList.Length);
    }

    /// <summary>
    /// if sortingL is lower layer display on top on others gameobjects
    /// </summary>
    /// <param name="topPos"></param>
    /// <param name="sortingL"></param>
    /// <param name="isPosTop"></param>
    public void RespawnTicketObject(Vector3 topPos, int sortingL = -4, bool isPosTop = true)
    {
        int myIndex = GetRandomTicketIndex();
        GameObject tickObjektor = Instantiate(TicketObjectList[myIndex]);
        if (isPosTop)
        {
            tickObjektor.transform.position = new Vector3(Random.Range(TicketPosLeft.position.x, TicketPosRight.position.x), TicketPosLeft.transform.position.y);
        }
        else
        {
            tickObjektor.transform.position = topPos;
        }

        Quaternion quatto = tickObjektor.transform.rotation;
        quatto.z = Random.Range(GameSettings.instance.TicketRotationRange.x, GameSettings.instance.TicketRotationRange.y);
        tickObjektor.transform.rotation = quatto;

        Vector3 scal = tickObjektor.transform.localScale;
        float scale = Random.Range(GameSettings.instance.TicketScaleRange.x, GameSettings.instance.TicketScaleRange.y);
        scal.x = scale;
        scal.y = scale;
        tickObjektor.transform.localScale = scal;

        Rigidbody2D rg2d = tickObjektor.AddComponent<Rigidbody2D>();

        rg2d.gravityScale = Random.Range(0.3f, 0.6f);

        tickObjektor.GetComponent<SpriteRenderer>().sortingOrder = sortingL;

        Destroy(tickObjektor, 2f);
    }

    public void PayOut()
    {
        if (GameData.instance.myTicketsInDepo.GetValue() > 0)
        {
            // The count is taken before the deposit is cleared, since clearing would drop the fill
            // to zero; e.g. 60 percent gives 20 tickets, 100 percent gives 33, anything under 3
            // percent gives 1.
            float floatPrecent = GetFloatPrecentOfFullJar() * 100;
            int howManyObject = (int)Mathf.Min(34, floatPrecent < 3 ? 1 : floatPrecent / 3);

            GameData.instance.myGold += GameData.instance.myTicketsInDepo;
            GameData.instance.myTicketsInDepo.SetZero();
            GameData.instance.TextDepositCurrent.text = "0";

            GameData.instance.saveData();

            for (int i = 0; i < howManyObject; i++)
            {
                RespawnTicketObject(new Vector3(Random.Range(-2f, 2f), Random.Range(-12f, -15f), 0f), 5, false);
            }

        }
        // This check sits outside the payout block, so an ad may show even when the deposit was
        // empty.
        if (SaveSystem.instance.ShowAd())
        {
            adsHelper.showInterstitial();
        }
    }

    /// <summary>
    /// A zero maximum returns 0 and avoids the division; otherwise a whole part of exactly one
    /// returns 1, and any other result returns the quotient's decimal value.
    /// </summary>
    public float GetFloatPrecentOfFullJar()
    {
        if (GameData.instance._depositMaxValue.GetValue() == 0)
        {
            return 0.0f;
        }
        BigNumberInterpreter fillRatio = GameData.instance.myTicketsInDepo / GameData.instance._depositMaxValue;
        if (fillRatio.GetValue() == BigInteger.One)
        {
            return 1.0f;
        }
        else
        {
            return fillRatio.GetDecimalValue();
        }
    }

    /// <summary>
    /// Target is measured down from zero; e.g. height 4 at a quarter full gives 1 - 4 = -3, full
    /// gives 0, empty gives -4.
    /// </summary>
    public void SetMoveMoneyTarget()
    {
        float moneyTarget = myMoneyHeight * GetFloatPrecentOfFullJar();
        moveTarget = moneyTarget - myMoneyHeight;
    }

    /// <summary>
    /// Lowers the sprite by MoneyMovingSpeed per second while it is above the target, then clears
    /// IsMoving.
    /// </summary>
    public void VisualPayOutMoney()
    {
        if (moveTarget < myJarSprite.transform.localPosition.y)
        {
            float deltaMove = myJarSprite.transform.localPosition.y - MoneyMovingSpeed * Time.deltaTime;
            myJarSprite.transform.localPosition = new Vector3(myJarSprite.transform.localPosition.x, deltaMove);
        }
        else
        {
            IsMoving = false;
        }
    }

    public void VisualCheckOutMoney()
    {
        float moneyTarget = myMoneyHeight * GetFloatPrecentOfFullJar();
        myJarSprite.transform.localPosition = new Vector3(myJarSprite.transform.localPosition.x, (-myMoneyHeight + moneyTarget));
    }
}
