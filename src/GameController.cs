/*
 * Central MonoBehaviour singleton that ties the player's session together. It restores and writes
 * the saved game through PlayerPrefs, and it turns trigger notifications for loot, ropes, rocks
 * and radiation into UI buttons and in-range lists. Inventory gains and losses go through
 * LootTheItem(ItemType) and ConsumeItem so the backpack, hot panel, recipe views and loot journal
 * stay in step. Shape-shifting swaps form objects, cameras and controls in a timed coroutine, and
 * building switches to a separate camera. Start runs its steps in order: it loots and equips the
 * starting fists, may open the intro, loads saved data, then settles map parts and gravity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Needs a PlayerData on the same object because Awake reads it with GetComponent and hands it to
/// playerController.
/// </summary>
[RequireComponent(typeof(PlayerData))]
public class GameController : MonoBehaviour {
    public GameObject ropeInfo;
    public GameObject inventoryIsFullInfo;
    /// <summary>
    /// Backing field for Instance, filled on first access rather than in Awake.
    /// </summary>
    private static GameController _instance;
    /// <summary>
    /// The first read searches the scene for a GameController and caches it. If none exists it
    /// prints a message and the getter returns null.
    /// </summary>
    public static GameController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<GameController>();
                if (_instance == null)
                {
                    print("cant find");
                }
            }
            return _instance;
        }
			
    }

    [Header("Звуки")]
    public AudioSource soundEat;
    public AudioSource soundFry;
    public AudioSource soundWoodCut;
    public AudioSource soundStoneCut;
    public AudioSource soundRadiation;
    public AudioSource soundMain;
    public AudioSource soundStep;
    public AudioSource soundCoin;

    [Header("Список ботов")]
    public List<Collider> botsInRange;
    [Header("Список объектов")]
    public List<Collider> lootsInRange;
    /// <summary>
    /// The rock currently in range, set by ProcessRope and read by TieTheRope; null once the player
    /// leaves it.
    /// </summary>
    public Collider travelRockInRange;
    /// <summary>
    /// The rope currently in range, set by ProcessTravel and used by Travel.
    /// </summary>
    public Collider travelRopeInRange;
    [Header("Параметры игрока")]
    public bool isClimb;
    /// <summary>
    /// Currency: 520 on a fresh save, raised by money treasure and spent by NewLife.
    /// </summary>
    public int scores;
    public int playerXP;
    public int playerLVL;
    /// <summary>
    /// Cumulative XP needed for the next level, recomputed as floor(level × √level) × 15 whenever
    /// the level changes; playerXP keeps accumulating across levels.
    /// </summary>
    public int playerXPtogetLVL;
    /// <summary>
    /// Threshold of the current level by the same formula, i.e. the XP at which the current level
    /// began.
    /// </summary>
    public int playerXPtogetLVLprev;
    public int scoresToNewLife;
    public PlayerController playerController;
    public WeaponController weaponController;
    public PlayerData playerData;
    private Dictionary<Slot, bool> _Slots;
    [HideInInspector]
    public Transform pltr;
    /// <summary>
    /// Worn clothes, one item type per body slot. Wear fills a free slot and LoadAllItems rebuilds
    /// it from keys named after each slot.
    /// </summary>
    public Dictionary<Slot, ItemType> Slots=new Dictionary<Slot, ItemType>();

    [Header("Параметры ботов")]
    public int botMax;
    public int botNum;
    /// <summary>
    /// Cycles through 0 to 3 via AddBotCounter.
    /// </summary>
    public int botCounter;


    [Header("GUI")]	
    public GameObject ScreenWin;
    public GameObject ScreenLose;
    public GameObject ScreenGameGUI;
    public GameObject tutor;
    public GameObject intro;
    public GameObject joy;
    public UnityEngine.UI.Image joystickImage;
    public GameObject btnCreator;
    public GameObject btnCreatorCancel;
    public GameObject Slider;
    public GameObject btnLoot;
    public GameObject btnRope;
    public GameObject btnRopeUp;
    public GameObject btnRopeDown;
    bool tutorOpened = false;
    public GameObject CookButton;
    public bool canCook = false;
    public Text textToNewLife;

    public float fbGridSize = 10;

    public GameObject[] PMapa;

    /// <summary>
    /// панели инвентаря ящика и контекстная панелька
    /// </summary>
    public GameObject inventorypanel;
    public GameObject boxpanel;
    public GameObject plaingpanel;
    public SimpleFader simpleFader;
    public GameObject buttonExitFromVehicle;

    /// <summary>
    /// линк на крафтер объектов
    /// </summary>
    [Header("Крафт объектов")]
    public Creator creator;
    public BuildSaver buildsaver;
    public HealthBarResources healthBarForResources;
    private Transform creatorTr;

    /// <summary>
    /// Текст
    /// </summary>
    [Header("Сообщения")]
    public LootJournal lootJournal;
    public StatBar savebar;
    public Text save;
    /// <summary>
    /// Result of the latest LootTheItem(ItemType): false when a new type found the backpack full.
    /// Cook, CraftItem and LootTheItem() read it right after looting to decide whether to spend
    /// inputs or drop the collider.
    /// </summary>
    public bool canloot = true;
    /// <summary>
    /// {0} is replaced by the item's display name when a pickup is logged.
    /// </summary>
    public string lootPhraseFormat = "You picked up a {0}";

    [Header("Сон День Ночь")]
    public DayNightSurvival daynight;
    public GameObject textSleeping;
    public Image faderBlack1;
    public Image faderBlack2;
    public GameObject btnSleep;
    public Sleeping bbed;
    public RectTransform dayNightIndicator;
    public Text dayCounter;
    /// <summary>
    /// Day number shown on the HUD and saved under "Day"; 1 when no save exists.
    /// </summary>
    public int Day=1;

    #region Одежда
    [Header("Одежда")]	
    public ArmoryItemSprite Head;
    public ArmoryItemSprite Body;
    public ArmoryItemSprite Lags;
    public ArmoryItemSprite Hands;
    public ArmoryItemSprite Steps;
    #endregion

    #region Оборотни
    [Header("Werewolf")]
    public PolymorphForm[] forms;
    public PlayerControl playerControl;
    public FlyingControl flyingControl;
    public Camera buildCam;
    public GameObject fulnessArrow;
    public GameObject wolfAttack;
    public Button btnCraft;
    public Button btnInventory;
    public Button btnMag;
    public Image btnLootImage;
    public BalanceBar balanceBar;
    public Sprite craftActive;
    public Sprite craftInactive;
    public Sprite inventoryActive;
    public Sprite inventoryInactive;
    public AudioClip toWolf;
    public AudioClip toHuman;
    public GameObject transformParticles;
    public GameObject fpsCamera;
    public Material[] skinMaterials;
    #endregion

    /// <summary>
    /// Found by tag in Start and hidden; shown only while in Rabbit form.
    /// </summary>
    private GameObject crystalHolder;
    /// <summary>
    /// Counts ADSCounter calls made with on set to true.
    /// </summary>
    private int pauseCounter;
    /// <summary>
    /// Counts ADSMapCounter calls made with on set to true.
    /// </summary>
    private int mapCounter;
    private bool doMakeBots = false;
	
    // Use this for initialization
    private void Awake()
    {
        // playerData must be fetched before it is passed to playerController. The scene must
        // contain objects named FPSController and Creator, or Find returns null and these lines
        // throw.
        playerData = GetComponent<PlayerData>();
        playerController.playerData = playerData;
        pltr = GameObject.Find("FPSController").GetComponent<Transform>();
        creator = GameObject.Find("Creator").GetComponent<Creator>();
        creatorTr = GameObject.Find("Creator").GetComponent<Transform>();
    }

    /// <summary>
    /// Switches rendering to buildCam and gives it the MainCamera tag so Camera.main resolves to
    /// it. EndBuilding undoes this and relies on currentType being unchanged in between.
    /// </summary>
    public void StartBuilding()
    {
        // Only the Human form has its camera and body turned off for building; any other form
        // keeps its own camera active next to the build camera.
        var fromForm = forms[(int)balanceBar.currentType];
        if (balanceBar.currentType == PolymorphType.Human)
        {
            fromForm.camera.GetComponent<Camera>().enabled = false;
            fromForm.camera.tag = "Untagged";
            fromForm.gameObject.SetActive(false);
        }

        buildCam.GetComponent<Camera>().enabled = true;
        buildCam.tag = "MainCamera";
    }

    public void EndBuilding()
    {
        var fromForm = forms[(int)balanceBar.currentType];
        if (balanceBar.currentType == PolymorphType.Human)
        {
            fromForm.camera.GetComponent<Camera>().enabled = true;
            fromForm.camera.tag = "MainCamera";
            fromForm.gameObject.SetActive(true);
        }
        
        buildCam.GetComponent<Camera>().enabled = false;
        buildCam.tag = "Untagged";
    }

    /// <summary>
    /// Runs over about 1.2 s: particles show, after 0.6 s the forms are swapped, and after another
    /// 0.6 s the particles hide. fromForm is read after the first wait while currentType changes
    /// only near the end, so the swap leaves whichever form is current at that moment.
    /// </summary>
    IEnumerator AnimatedTransform(PolymorphType type)
    {
        transformParticles.SetActive(true);
        
        yield return new WaitForSeconds(0.6f);

        var fromForm = forms[(int)balanceBar.currentType];
        var toForm = forms[(int)type];
        playerControl.anim = toForm.anim;

        playerController.fps.GetComponent<AudioSource>().clip = toForm.sound;
        playerController.fps.GetComponent<AudioSource>().Play();

        fromForm.gameObject.SetActive(false);
        fromForm.formInterface.SetActive(false);
        fromForm.camera.SetActive(false);
        fromForm.waterBorder.SetActive(false);
        // The old camera loses the MainCamera tag so only the new form's camera answers
        // Camera.main.
        fromForm.camera.tag = "TravelRope";

        toForm.gameObject.SetActive(true);
        toForm.formInterface.SetActive(true);
        toForm.camera.SetActive(true);
        toForm.waterBorder.SetActive(true);
        toForm.camera.tag = "MainCamera";

        // The shared CharacterController is resized to the new body so collisions match its shape.
        playerController.fps.GetComponent<CharacterController>().center = toForm.characterControllerCenter;
        playerController.fps.GetComponent<CharacterController>().height = toForm.characterControllerHeight;
        playerController.fps.GetComponent<CharacterController>().radius = toForm.characterControllerRadius;

        // Forms that cannot craft get the craft and inventory buttons dimmed to half alpha and
        // made unclickable by turning off raycastTarget.
        if (toForm.canCraft)
        {
            btnCraft.GetComponent<Image>().sprite = craftActive;
            btnCraft.GetComponent<Image>().raycastTarget = true;
            btnCraft.GetComponent<Image>().color = Color.white;
            btnInventory.GetComponent<Image>().sprite = inventoryActive;
            btnInventory.GetComponent<Image>().raycastTarget = true;
            btnInventory.GetComponent<Image>().color = Color.white;
        }
        else
        {
            btnCraft.GetComponent<Image>().sprite = craftInactive;
            btnCraft.GetComponent<Image>().raycastTarget = false;
            btnCraft.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            btnInventory.GetComponent<Image>().sprite = inventoryInactive;
            btnInventory.GetComponent<Image>().raycastTarget = false;
            btnInventory.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }

        if (toForm.canPick)
        {
            btnLootImage.enabled = true;
        }
        else
        {
            btnLootImage.enabled = false;
        }

        // Crystals are visible only in Rabbit form.
        crystalHolder.SetActive(type == PolymorphType.Rabbit);
        
        // Every Optimizer on the FPS camera gets dist 10000 for the Owl and 5000 for the other
        // forms.
        var opt = fpsCamera.GetComponents<Optimizer>();
        if (type == PolymorphType.Owl)
        {
            for (var i = 0; i < opt.Length; i++)
            {
                opt[i].dist = 10000;
            }
        }
        else
        {
            for (var i = 0; i < opt.Length; i++)
            {
                opt[i].dist = 5000;
            }
        }

        // The Owl flies: ground control and the first-person controller's gravity go off and
        // flying control goes on; other forms get the reverse.
        var flying = type == PolymorphType.Owl;
        playerControl.enabled = !flying;
        flyingControl.enabled = flying;
        playerController.fps.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enableGravity = !flying;

        // Keeps only the yaw, so pitch or roll left from flight does not carry into the new form;
        // euler (20, 135, 5) becomes (0, 135, 0).
        var v = new Vector3(0, playerController.fps.transform.rotation.eulerAngles.y, 0);
        playerController.fps.transform.rotation = Quaternion.Euler(v);

        // Each form keeps its own weapon, set by Equip, and that weapon is restored here.
        weaponController.ChangeWeaponTo(toForm.weapon);
        // Set only after the swap, so the next transform reads this form as the one to leave.
        balanceBar.currentType = type;

        yield return new WaitForSeconds(0.6f);
        transformParticles.SetActive(false);
    }

    /// <summary>
    /// Returns at once while the coroutine does the work.
    /// </summary>
    public void PolymorphTo(PolymorphType type)
    {
        print("polymorph to " + type);
        StartCoroutine(AnimatedTransform(type));
    }
    /// <summary>
    /// From 3 the increment gives 4, which resets to 0, so the counter runs 0, 1, 2, 3, 0.
    /// </summary>
    public void AddBotCounter()
    {
        botCounter++;
        if(botCounter>3)
        {
            botCounter = 0;
        }
    }
    /// <summary>
    /// Forwards the sleep button to the assigned bed.
    /// </summary>
    public void BtnSleep()
    {
        bbed.Sleeeep();
    }

    /// <summary>
    /// Adds XP and levels up as many times as the total allows. From level 1 (threshold 15) with 0
    /// XP, adding 80: level 2 gets threshold floor(2×1.414)×15 = 30, level 3 gets floor(3×1.732)×15
    /// = 75, level 4 gets floor(4×2)×15 = 120, and the loop stops there.
    /// </summary>
    public void PlayerXPAdd(int x){
        playerXP += x;
        while(playerXP>=playerXPtogetLVL){
            playerLVL++;
            playerXPtogetLVL = (int)(playerLVL * Mathf.Sqrt(playerLVL)) * 15;
            playerXPtogetLVLprev = (int)((playerLVL-1) * Mathf.Sqrt(playerLVL-1)) * 15;
            // Sends a level analytics event for each level reached; the scene must contain an
            // object named LANRIDORFlurry.
            GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventNameKeyVal("GetXP", "GetXP", "level" + playerLVL.ToString());
            // Closes any timed level event for levels 1 to 19 before opening the one for the new
            // level.
            for (int i = 1; i < 20; i++)
            {
                Analytics.Flurry.Instance.EndLogEvent("Timed-Event Level " + i);
            }
            Analytics.Flurry.Instance.BeginLogEvent("Timed-Event Level " + playerLVL);
        }
    }
    /// <summary>
    /// Добавить все предметы в инвентарь
    /// </summary>
    public void AddItems() {
        // Grants one of each listed type through the normal loot path, so each new type takes a
        // backpack slot and can be refused when the backpack is full.
        LootTheItem(ItemType.Wood);
        LootTheItem(ItemType.Stick);
        LootTheItem(ItemType.Stone);
        LootTheItem(ItemType.Flower);
        LootTheItem(ItemType.Fiber);
        LootTheItem(ItemType.Iron);
        LootTheItem(ItemType.BFloor);
        LootTheItem(ItemType.BWallWW);
        LootTheItem(ItemType.BWallWD);
        LootTheItem(ItemType.BWallS);
        LootTheItem(ItemType.BWallSWW);
        LootTheItem(ItemType.BWallSWD);
        LootTheItem(ItemType.BRoofS);
        LootTheItem(ItemType.well);
        LootTheItem(ItemType.Spear);
        LootTheItem(ItemType.Axe);
        LootTheItem(ItemType.Knife);
    }
    /// <summary>
    /// Загрузить все значения объектов, адены, координаты и пр.
    /// </summary>
    public void LoadAllItems()
    {
        //PlayerXP
        playerXP = PlayerPrefs.GetInt("playerXP", 0);
       
        // Values fall back to defaults when no save exists: Day 1, level 1, XP 0, scores 520.
        Day = (PlayerPrefs.HasKey("Day")) ? PlayerPrefs.GetInt("Day") : 1;
        playerLVL = PlayerPrefs.GetInt("playerLVL", 1);
        // Same timed-event reset as in PlayerXPAdd, here for the loaded level.
        for (int i = 1; i < 20; i++)
        {
            Analytics.Flurry.Instance.EndLogEvent("Timed-Event Level "+i);
        }

        Analytics.Flurry.Instance.BeginLogEvent("Timed-Event Level " + playerLVL);
        // Thresholds are recomputed from the loaded level rather than saved; level 1 gives 15 and
        // 0.
        playerXPtogetLVL = (int)(playerLVL * Mathf.Sqrt(playerLVL)) * 15;
        playerXPtogetLVLprev = (int)((playerLVL-1) * Mathf.Sqrt(playerLVL-1)) * 15;

        scores = PlayerPrefs.GetInt("scores", 520);
        
        //дата
        var daytime = (PlayerPrefs.HasKey("daytime")) ? PlayerPrefs.GetFloat("daytime") : GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().offsetDayInGrad;
        //ЗАГРУЗКА интерфейса ночь-день в зависимости времени
        GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().stime = daytime;
        
        // загружаем предметы инвентаря
        foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
        {
            // Replays each saved count as single loots in enum order, so a full backpack can
            // refuse a new type.
            LoadItem(item);
        }

        // загружаем прочности оружий
        for (int i = 0; i < weaponController.weapons.Length; i++)
        {
            // Durability is keyed by weapon index, so reordering weaponController.weapons would
            // pair saved values with other weapons; weapons with no saved value start at
            // DurabilityMax.
            weaponController.weapons[i].Durability = PlayerPrefs.GetFloat("WeaponDurability" + i, weaponController.weapons[i].DurabilityMax);
        }

        //характеристики игрока
        playerData.healthCurrent = PlayerPrefs.GetInt("Health", 100);
        // lastHealth starts equal to the loaded health.
        playerData.lastHealth = playerData.healthCurrent;
		
        playerData.energyCurrent = PlayerPrefs.GetInt("Energy", 100);

        playerData.fulnessCurrent = PlayerPrefs.GetInt("Fullnes", 100);
		
        playerData.warmcurrent = PlayerPrefs.GetInt("Warm", 100);
				
        // Skins are saved as indexes into skinMaterials, with defaults 0, 3 and 6 for bear, rabbit
        // and owl, so the array needs at least seven entries.
        forms[(int)PolymorphType.Bear].skin.material = skinMaterials[PlayerPrefs.GetInt("current_skin_bear", 0)];
        forms[(int)PolymorphType.Rabbit].skin.material = skinMaterials[PlayerPrefs.GetInt("current_skin_rabbit", 3)];
        forms[(int)PolymorphType.Owl].skin.material = skinMaterials[PlayerPrefs.GetInt("current_skin_owl", 6)];
        
        // Restores the saved form through balanceBar; 0 is the default form index.
        balanceBar.TryToTransform(PlayerPrefs.GetInt("CurrentForm", 0));
        
        // Position is restored only when all six keys exist, though only the Y rotation is used.
        if (PlayerPrefs.HasKey("PPX")
            && PlayerPrefs.HasKey("PPY")
            && PlayerPrefs.HasKey("PPZ")
            && PlayerPrefs.HasKey("PRX")
            && PlayerPrefs.HasKey("PRY")
            && PlayerPrefs.HasKey("PRZ"))
        {
            // Coordinates were saved as truncated ints. Y gets 1 added here and another 1 on
            // assignment, so the controller ends up 2 units above the saved height: saved (12, 5,
            // -3) places it at (12, 7, -3).
            var pos = new Vector3(PlayerPrefs.GetInt("PPX"), PlayerPrefs.GetInt("PPY") + 1, PlayerPrefs.GetInt("PPZ"));
            var rot = new Vector3(0f, PlayerPrefs.GetInt("PRY"), 0);
            GameObject.Find("FPSController").transform.position = pos + new Vector3(0, 1, 0);
            GameObject.Find("FPSController").transform.rotation = Quaternion.Euler(rot);    
        }

        // Dictionary.Add throws on a key already present, so this must run only once while Slots
        // is still empty; slots with no saved key stay unworn.
        foreach (Slot item in System.Enum.GetValues(typeof(Slot))) {
            if(PlayerPrefs.HasKey(item.ToString()))
                Slots.Add(item, ItemsSetup.Instance.GetType(PlayerPrefs.GetString(item.ToString())));
        }
        // Reapplies each worn item's slot picture and max-stat bonus without spending inventory.
        foreach (var clothes in Slots.Values)
        {
            LoadWear(clothes);
        }
        // The used slot count is set to the number of distinct types in the backpack, replacing
        // whatever the replayed loots counted.
        playerData.InventorySize = InventoryBackpack.Instance.itemsDictionary.Count;
    }
    /// <summary>
    /// Ищем позицию игрока, повороты, состояние
    /// </summary>
    public void SaveAllItems()
    {
        // Position is stored as truncated ints, so fractions are lost: x 12.7 saves as 12.
        var pos = GameObject.Find("FPSController").transform.position;
        var rot = GameObject.Find("FPSController").transform.rotation.eulerAngles;
        PlayerPrefs.SetInt("PPX", (int)pos.x);
        PlayerPrefs.SetInt("PPY", (int)pos.y);
        PlayerPrefs.SetInt("PPZ", (int)pos.z);

        // All three angles are saved, though LoadAllItems restores only Y.
        PlayerPrefs.SetInt("PRX", (int)rot.x);
        PlayerPrefs.SetInt("PRY", (int)rot.y);
        PlayerPrefs.SetInt("PRZ", (int)rot.z);

        PlayerPrefs.SetInt("Day", Day);
        PlayerPrefs.SetInt("scores", scores);
        PlayerPrefs.SetInt("playerXP", playerXP);
        PlayerPrefs.SetInt("playerLVL", playerLVL);
        PlayerPrefs.SetFloat("daytime", GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().stime);
        // Stored as the enum's int value and read back through balanceBar.TryToTransform.
        PlayerPrefs.SetInt("CurrentForm", (int)balanceBar.currentType);

        // Stats are truncated to ints when saved.
        PlayerPrefs.SetInt("Health", (int)playerData.healthCurrent);
        PlayerPrefs.SetInt("Energy", (int)playerData.energyCurrent);
        PlayerPrefs.SetInt("Fullnes", (int)playerData.fulnessCurrent);
        PlayerPrefs.SetInt("Warm", (int)playerData.warmcurrent);
        
        for (var i = 0; i < weaponController.weapons.Length; i++)
        {
            PlayerPrefs.SetFloat("WeaponDurability" + i, weaponController.weapons[i].Durability);
        }
				
        // Every ItemType gets a key, 0 when it is absent, so a later load finds an explicit count
        // for each type.
        foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
        {
            SaveItem(item);
        }

        // Each worn slot is saved under its slot name, with the item type's name as the value.
        foreach (var key in Slots.Keys)
        {
            PlayerPrefs.SetString(key.ToString(), Slots[key].ToString());
        }
    }

    public IEnumerator offsave() {
        yield return new WaitForSeconds(4);
    }

    /// <summary>
    /// Сохранить предмет
    /// </summary>
    /// <param name="it">Что сохранить</param>
    private void SaveItem(ItemType it) {
        // The key is "item" plus the enum's int value, e.g. "item3"; a missing entry or a zero
        // count saves as 0.
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(it) && InventoryBackpack.Instance.itemsDictionary[it].count > 0)
            PlayerPrefs.SetInt("item" + ((int)it).ToString(), InventoryBackpack.Instance.itemsDictionary[it].count);
        else
            PlayerPrefs.SetInt("item" + ((int)it).ToString(), 0);
    }
    /// <summary>
    /// Загрузить конкретный предмет
    /// </summary>
    /// <param name="it">Какой предмет</param>
    private void LoadItem(ItemType it) {
        // A missing key counts as zero, so no loots happen for that type.
        int count = (PlayerPrefs.HasKey("item" + ((int)it).ToString())) ? PlayerPrefs.GetInt("item" + ((int)it).ToString()) : 0;
        for (int i = 0; i < count; i++)
            LootTheItem(it);
    }
    /// <summary>
    /// Снова жизнь волку
    /// </summary>
    public void NewLife()
    {   
        Debug.Log("QWE");
        // Needs enough scores; otherwise the call does nothing and the lose screen stays.
        if (scores >= scoresToNewLife)
        {

            // Pays the price, refills health to max, then undoes the lose screen's pause: the
            // joystick shows, timeScale returns to 1 and the player becomes active again.
            scores -= scoresToNewLife;
            playerController.playerData.healthCurrent = playerController.playerData.healthMax;
            playerController.playerData.lastHealth = playerController.playerData.healthMax;
            
            ShowJOY();
            Time.timeScale = 1;
            playerController.isActive = true;
            ScreenLose.SetActive(false);
            Debug.Log("RELOAD");
            GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventNameKeyVal("UseTotemOfRes", "UseTotemOfRes", "resume");
        }
    }

    /// <summary>
    /// No cap is applied here.
    /// </summary>
    public void AddEnergy(int x)
    {
        playerData.energyCurrent += x;
    }
    /// <summary>
    /// Жарка мяса
    /// </summary>
    public void Cook() {
        // Needs a Meat entry in the backpack and canCook. Fried meat is added first so that
        // canloot shows whether it fit.
        bool haveINV = InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Meat);
        if (haveINV && canCook)
        {
            LootTheItem(ItemType.FriedMeat);
            // The meat is used only if the fried meat found room.
            if (canloot)
                ConsumeItem(ItemType.Meat);
            weaponController.CloseInventory();
            soundFry.Play();
        }
    }

    #region Создание
    /// <summary>
    /// Создание в рюкзаке
    /// </summary>
    /// <param name="craftingRecipe">что создавать</param>
    public void CraftItem(CraftingRecipe craftingRecipe)
    {
        // The result is added first and ingredients are spent only if canloot stays true, so a
        // refused result costs nothing. Each ingredient is spent one unit per pass; ConsumeItem
        // returns false without error when a unit is missing.
        LootTheItem(craftingRecipe.result);
        if (canloot)
            foreach (CraftingIngredient item in craftingRecipe.ingredients)
            {
                for (int i = 0; i < item.count; i++)
                {
                    ConsumeItem(item.type);
                }
            }
    }
    /// <summary>
    /// Использовать предмет
    /// </summary>
    /// <param name="type">какой предмет</param>
    public void UseItem(int type)
    {
        
        // The int from the UI is cast straight to ItemType.
        CreateItem((ItemType)type);
    }

    /// <summary>
    /// Spawns the prefab at the last raycast hit plus one unit along the player's facing, then
    /// parks it at y = -1000 for the Creator to place. With type ≥ 0 it becomes creator.obj and the
    /// three build controls are shown by scaling them to 1. The item is consumed only on the
    /// non-build branch.
    /// </summary>
    private GameObject CreateObject(ItemType it, GameObject go, Quaternion q, Vector3 voffset, bool isBuild = false, int type = -1) {
        if (go != null) {
            isBuild = true;
            // hitInfo must have been filled by the raycast in CreateItem just before this call.
            go = (GameObject)Instantiate(go, hitInfo.point + playerController.transform.forward, go.transform.rotation);
            creator.UpdateObj2(go, ItemsSetup.Instance.itemsDictionary[it].buildMode);
        }
        else
            isBuild = false;
        go.transform.rotation = q;
        if (isBuild) {
            go.transform.position = new Vector3(0, -1000, 0);
            if (type >= 0) {
                creator.obj = go;
                btnCreator.transform.localScale = new Vector3(1, 1, 1);
                btnCreatorCancel.transform.localScale = new Vector3(1, 1, 1);
                Slider.transform.localScale = new Vector3(1, 1, 1);
                creator.objtype = it;
            }
        } else {
            ConsumeItem(it);

        }

        // The inventory window closes on both branches.
        weaponController.CloseInventory();
        return go;
    }
    /// <summary>
    /// Создание в игровом мире
    /// </summary>
    /// <param name="type">что создавать</param>
    public void CreateItem(ItemType type)
    {
        // Throws if the type is not registered in ItemsSetup.
        ItemStats item = ItemsSetup.Instance.itemsDictionary[type];

        // Casts straight down from the player; if nothing is below, no object is created.
        if (Physics.Raycast(playerController.transform.position, Vector3.down, out hitInfo))
        {
            // Passes type 1, so the spawned object is handed to the Creator for placement.
            CreateObject(item.type, item.prefab, item.prefab.transform.rotation, new Vector3(0, 0, 0), true, 1);
        }
    }
    #endregion

    /// <summary>
    /// Начать подниматься\спускаться
    /// </summary>
    /// <param name="other">камень\веревка</param>
    /// <param name="isEnter">начать, закончить</param>
    public void ProcessTravel(Collider other, bool isEnter) {
        
        // Entering while already climbing is handled like leaving: the rope is forgotten and both
        // buttons are hidden.
        if (isEnter && !isClimb)
        {
            travelRopeInRange = other;
            // At a rope's upper end only the down button appears; elsewhere only the up button
            // appears.
            if (travelRopeInRange.gameObject.GetComponent<TravelRope>().upper)
            {
                btnRopeDown.SetActive(true);
            }
            else
            {
                btnRopeUp.SetActive(true);
            }
        }
        else
        {
            travelRopeInRange = null;
            btnRopeUp.SetActive(false);
            btnRopeDown.SetActive(false);
        }
    }

    /// <summary>
    /// процессинг веревки
    /// </summary>
    /// <param name="other"></param>
    /// <param name="isEnter"></param>
    public void ProcessRope(Collider other, bool isEnter) {
        
        // The tie button shows on entry unless the rock already has a rope.
        btnRope.SetActive(isEnter);
        if (isEnter)
        {
            travelRockInRange = other;
            if (travelRockInRange.GetComponent<TravelRock>().HaveRope())
                btnRope.SetActive(false);
        }
        else
            travelRockInRange = null;
    }

    /// <summary>
    /// Процессинг радиации
    /// </summary>
    /// <param name="other">зона радиоактивности</param>
    /// <param name="isEnter">в нее попала ли радиация</param>
    public void ProcessRadiation(Collider other, bool isEnter)
    {
        // Inside a zone WarmResistance drops to 3; on leaving it is set to 999999.
        if (isEnter)
            playerData.WarmResistance = 3;
        else
            playerData.WarmResistance = 999999f;
    }
    /// <summary>
    /// Процессинг лута
    /// </summary>
    /// <param name="other"></param>
    /// <param name="isEnter"></param>
    public void ProcessLoot(Collider other, bool isEnter)
    {
        // Entering always shows the button; leaving hides it only when no other loot remains.
        btnLoot.SetActive(isEnter);
        if (isEnter)
        {
            if (!lootsInRange.Contains(other))
                lootsInRange.Add(other);
        }
        else
        {
            if (lootsInRange.Contains(other))
                lootsInRange.Remove(other);
            // The button stays while another loot is still in range.
            btnLoot.SetActive(lootsInRange.Count > 0);
        }
    }
    /// <summary>
    /// Вызов подъема\спуска на определенный объект
    /// </summary>
    /// <param name="toDown">вниз\вверх</param>
    public void Travel(bool toDown) {

        // isClimb is set even when no rope is in range, and while it is true ProcessTravel shows
        // no climb buttons.
        isClimb = true;
        if (travelRopeInRange != null)
        {
            var tr = travelRopeInRange.GetComponent<TravelRope>();
            tr.Travel(!toDown);
        }
    }
    /// <summary>
    /// Привязать веревку к камешку
    /// </summary>
    public void TieTheRope()
    {
        // A rope is spent only when the rock's "travel"+name key is 0 or missing. Without a rope
        // in the backpack a notice shows for 2 seconds and is not restarted while it is still
        // visible.
        if (InventoryBackpack.Instance.HaveItem(ItemType.Rope))
        {
            if (PlayerPrefs.GetInt("travel" + travelRockInRange.gameObject.name, 0) == 0)
            {
                InventoryBackpack.Instance.RemoveItem(ItemType.Rope);
                // The rock must have a child named "Rope".
                travelRockInRange.transform.Find("Rope").gameObject.SetActive(true);
                travelRockInRange.GetComponent<TravelRock>().SetupRope();
            }
        }
        else
            if (!ropeInfo.activeInHierarchy)
            {
                ropeInfo.SetActive(true);
                StartCoroutine(removeRopeInfo());
            }
    }
    IEnumerator removeRopeInfo(){
        yield return new WaitForSeconds(2);
        ropeInfo.SetActive(false);
    }
    /// <summary>
    /// Собрать воды
    /// </summary>
    public void LootTheWater() {
        // Adds one bottle per call.
        LootTheItem(ItemType.Bottle, 1);
    }
    /// <summary>
    /// Собрать лут
    /// </summary>
    /// 
    IEnumerator LootTimer(){
        // Ends the Human work animation half a second after LootTheItem() started it.
        yield return new WaitForSeconds(0.5f);
        if (balanceBar.currentType == PolymorphType.Human) {
            forms[(int)balanceBar.currentType].anim.SetTrigger("WorkDone");
        }
    }
    /// <summary>
    /// Handles the loot button. It picks the first live collider in range and acts on its LootItem:
    /// treasure adds money, a destroy-on-loot object is harvested into the backpack, and any other
    /// object opens as a box in a paused panel.
    /// </summary>
    public void LootTheItem() {
        // Goes false when a result cannot fit; the object is then kept and the inventory-full
        // notice shows.
        bool allLooted = true;
        if (lootsInRange.Count > 0) {
            if (balanceBar.currentType == PolymorphType.Human)
            {
                forms[(int)balanceBar.currentType].anim.SetTrigger("Work");
                StartCoroutine(LootTimer());
            }
        }

        #region lootinrange
        // Unity's overloaded == makes destroyed colliders compare equal to null, so they are
        // skipped.
        if (lootsInRange.Where(l => l != null).Count() > 0) {
            var colLoot = lootsInRange.Where(l => l != null).FirstOrDefault();
            var loot = colLoot.GetComponent<LootItem>();
            // A collider without a LootItem skips straight to the removal step below.
            if (loot!=null){
                if (!loot.IsMoneyTresure)
                {
                    //Если дос лут
                    if (loot.doDestroyObject)
                    {
                        weaponController.playingPanel.SetActive(true);
                        if (loot.type == ItemType.Fish)
                        {
                            // Random.Range(0, 100) on ints returns 0 to 99, so each press has a
                            // 20-in-100 chance to catch.
                            if (Random.Range(0, 100) < 20)
                                LootTheItem(loot);
                            else
                                return;// a miss leaves the fish for the next press
                        }
                        else
                            if (loot.IsWater)
                            {
                                // Water yields one bottle and the object is kept, so it can be
                                // used again.
                                LootTheItem(ItemType.Bottle, 1);
                            }
                            else
                            {
                                // j walks the remaining entries, which shrink when one is looted;
                                // its startCount and P go with it, so a later press still reads
                                // each entry's own counts at j.
                                var j = 0;
                                while (j < loot.whatToLoot.Count)
                                {
                                    // startCount[j] units are guaranteed, and each unit from
                                    // startCount[j]+1 up to count adds one more with a P[j]
                                    // percent chance. For example, startCount 2, count 5 and P 40
                                    // give 2 items plus three 40% rolls, so 2 to 5 items.
                                    var summ = loot.startCount[j];
                                    // A type not yet held needs a free slot, so when every slot is
                                    // used its entry stays for later and j moves on; types already
                                    // held never need a new slot.
                                    if (playerData.InventorySize == playerData.InventoryMaxSize && !InventoryBackpack.Instance.itemsDictionary.ContainsKey(loot.whatToLoot[j].type))
                                    {
                                        allLooted = false;//CANT BE LOOTED
                                        j++;
                                    }
                                    else
                                    {
                                        for (int i = (loot.startCount[j] + 1); i <= loot.whatToLoot[j].count; i++)
                                        {
                                            if (Random.Range(0, 100) < loot.P[j])
                                            {
                                                summ += 1;
                                            }
                                        }
                                        // The rolled total goes through the single-item loot path
                                        // one unit at a time.
                                        LootTheItem(loot.whatToLoot[j].type, summ);

                                        // The three lists are parallel and shrink together; j is
                                        // not advanced because the next entry shifts into position
                                        // j.
                                        loot.whatToLoot.RemoveAt(j);
                                        loot.startCount.RemoveAt(j);
                                        loot.P.RemoveAt(j);
                                    }
                                }
                            }

                        // Harvesting while paused resumes play.
                        if (playerData.gameState == GameState.Pause)
                            SetPause(false);
                        // A fully harvested object is destroyed unless it is water.
                        if (allLooted && !loot.IsWater)
                        {
                            Destroy(loot.gameObject);
                            btnLoot.SetActive(false);
                        }
                        if (!allLooted)
                            StartCoroutine(InventoryIsFull());
                    }
                    else
                    {
                        // A container pauses the game and opens the box panel, filled from its
                        // whatToLoot.
                        SetPause(true);
                        weaponController.BoxPanel.SetActive(true);
                        weaponController.playingPanel.SetActive(false);
                        Loot2backpack(loot);
                        btnLoot.SetActive(false);
                    }
                }else{
                    // Money treasure adds to scores; the object is not destroyed here.
                    scores += loot.money;
                }
            }
            // canloot holds the result of the last single-item loot above, so when the last item
            // was refused the collider stays in range.
            if (canloot){
                // Finite loots and colliders without a LootItem leave the range list.
                if(loot==null || loot.isFinite){
                    if(lootsInRange.Contains(colLoot)){ lootsInRange.Remove(colLoot); }
                }
                if(lootsInRange.Count<=0){ btnLoot.SetActive(false); }
            }
        } else {
            btnLoot.SetActive(false);
            // No live collider remains, so the list is emptied of destroyed entries.
            lootsInRange.Clear();
        }
        #endregion
    }

    /// <summary>
    /// Loots one unit of the item's own type.
    /// </summary>
    public void LootTheItem(LootItem item)
    {
        LootTheItem(item.type);

    }
    /// <summary>
    /// Loads a container into the box panel. BoxPack is pointed at the item and its sizes, then
    /// whatToLoot is copied into parallel type and count arrays.
    /// </summary>
    public void Loot2backpack(LootItem item)
    {
        BoxPack.Instance.loot = item;
        BoxPack.Instance.MaxSize = item.MaxSize;
        BoxPack.Instance.CurrentSize = item.CurrenSize;
        InventoryBackpackBox.Instance.GatherAllitem();
        ItemType[] type = new ItemType[item.whatToLoot.Count];
        int[] count = new int[item.whatToLoot.Count];
        for (int j = 0; j < item.whatToLoot.Count; j++)
        {
            print(item.whatToLoot[j].type);
            type[j] = item.whatToLoot[j].type;
            count[j] = item.whatToLoot[j].count;
        }
        Loot2backpack(type, count);
    }
    public void Loot2backpack(ItemType[] type, int[] count)
    {
        BoxPack.Instance.gridLayoutGroup.enabled = true;
        BoxPack.Instance.UpdateItemCount(type, count);
    }
    /// <summary>
    /// Closes the box. Every type still in BoxPack is written back, in enum order, into the
    /// container's whatToLoot, then both box views are emptied for every registered type, so the
    /// next opening shows what was left.
    /// </summary>
    public void poot2backpack()
    {
        List<ItemType> type = new List<ItemType>();
        List<int> count = new List<int>();
        foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
        {
            if (BoxPack.Instance.itemsDictionary.ContainsKey(item))
            {
                type.Add(item);
                count.Add(BoxPack.Instance.itemsDictionary[item].count);
            }
        }
        poot2backpack(type, count);
        foreach (var key in ItemsSetup.Instance.itemsDictionary.Keys)
        {
            BoxPack.Instance.RemoveItem(key, true);
        }
        foreach (var key in ItemsSetup.Instance.itemsDictionary.Keys)
        {
            InventoryBackpackBox.Instance.RemoveItem(key, true);
        }
    }

    /// <summary>
    /// Replaces whatToLoot with new entries; both lists must have the same length because count is
    /// read at each index of type.
    /// </summary>
    public void poot2backpack(List<ItemType> type, List<int> count)
    {
        BoxPack.Instance.loot.whatToLoot = new List<CraftingIngredient>();
        for (int i = 0; i < type.Count; i++)
        {
            BoxPack.Instance.loot.whatToLoot.Add(new CraftingIngredient());
            BoxPack.Instance.loot.whatToLoot[i].type = type[i];
            BoxPack.Instance.loot.whatToLoot[i].count = count[i];
        }

    }

    /// <summary>
    /// A count of zero or less loots nothing. Each unit is a separate loot, so canloot ends up
    /// reflecting the last unit.
    /// </summary>
    public void LootTheItem(ItemType itemType, int count)
    {
        for (int i = 0; i < count; i++)
            LootTheItem(itemType);
    }

    /// <summary>
    /// Every inventory gain passes here. A held type always fits and counts up by one; a new type
    /// needs a free slot and raises InventorySize, otherwise canloot goes false and a "Can`t loot"
    /// line is logged. Example: holding 4 Wood, looting Wood sends count 5 to the views.
    /// </summary>
    public void LootTheItem(ItemType type) {
        InventoryBackpack.Instance.gridLayoutGroup.enabled = true;
        var c = 0;
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type))
        {
            c = InventoryBackpack.Instance.itemsDictionary[type].count + 1;
            canloot = true;
        }
        else
        {
            if (playerData.InventorySize < playerData.InventoryMaxSize)
            {
                Instance.playerData.InventorySize++;
                Instance.canloot = true;
                c = 1;
            }
            else
            {
                lootJournal.AddText("Can`t loot", true);
                Instance.canloot = false;
                c = 0;
            }
        }
        // Views refresh only on success: the backpack and hot panel get the new count, recipes
        // recheck availability, and the journal shows the item's icon and name.
        if (canloot) {
            InventoryBackpack.Instance.UpdateItemCount(type, c);
            InventoryHotPanel.Instance.UpdateItemCount(type, c);
            RecipeDetails.Instance.UpdateCount();
            RecipesWindow.Instance.UpdateAvailability();
            Instance.lootJournal.ImageRes.enabled = true;
            Instance.lootJournal.ImageRes.gameObject.transform.parent.GetComponent<Image>().enabled = true;
            lootJournal.ImageRes.sprite = ItemsSetup.Instance.itemsDictionary[type].inventoryItemSprite;
            lootJournal.AddText(string.Format(lootPhraseFormat, ItemsSetup.Instance.itemsDictionary[type].itemName), true);
        }
    }
    /// <summary>
    /// Shows the full-inventory notice for 2.5 seconds; LootTheItem() starts it whenever an entry
    /// could not be harvested.
    /// </summary>
    IEnumerator InventoryIsFull(){
        inventoryIsFullInfo.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        inventoryIsFullInfo.SetActive(false);
    }

    public void UpdateItems() {
    }

    /// <summary>
    /// Spends one unit if any is held and returns whether it did, so callers can gate effects on
    /// the result. The hot panel receives the count minus one, computed before RemoveItem.
    /// </summary>
    public bool ConsumeItem(ItemType type) {
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type) && InventoryBackpack.Instance.itemsDictionary[type].count > 0)
        {
            int c = InventoryBackpack.Instance.itemsDictionary[type].count;
            c--;
            InventoryBackpack.Instance.RemoveItem(type);
            InventoryHotPanel.Instance.UpdateItemCount(type, c);
            RecipeDetails.Instance.UpdateCount();
            RecipesWindow.Instance.UpdateAvailability();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Counts down PlayerData's gathered counter, indexed by the item type's enum value; returns
    /// false once it is at zero.
    /// </summary>
    public bool ConsumeItem(LootItem item) {
        if (playerData.counterGathered[(int)item.type] > 0)
        {
            playerData.counterGathered[(int)item.type]--;
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Экипировать оружие
    /// </summary>
    /// <param name="type">Коим вооружимся</param>
    public void Equip(ItemType type) {
        // The type must be in the backpack or the dictionary lookup throws; LoadStartingLoots
        // loots Fists just before equipping them.
        WeaponsStrenght.Instance.screenItem.ToolImage.sprite = ItemsSetup.Instance.itemsDictionary[type].inventoryItemSprite;
        // копируем предмет из инвентаря и меняем его ссылку на родителя
        InventoryItem curItem = InventoryBackpack.Instance.itemsDictionary[type];
        // The equipped slot gets a copy whose parentInventory points back at the backpack.
        InventoryItem itemCopy = Instantiate(curItem);
        itemCopy.parentInventory = InventoryBackpack.Instance;
        InventoryEquipped.Instance.AddItem(itemCopy);
        weaponController.ChangeWeaponTo(type);
        // Stored on the current form so AnimatedTransform can restore it when the player returns
        // to this form.
        forms[(int)balanceBar.currentType].weapon = type;
    }

    public void Eat(ItemType type)
    {
        var item = ItemsSetup.Instance.itemsDictionary[type];
        // Only FoodStats items can be eaten; other items are ignored.
        if (item is FoodStats)
        {
            var food = item as FoodStats;
            // In Bear form the stats apply even when nothing is consumed.
            if (ConsumeItem(type) || balanceBar.currentType == PolymorphType.Bear)
            {
                playerData.ChangeStats(food.healingAmount, food.energyAmount, food.fulnessAmount, food.oxygenAmount, food.waterAmount);
                soundEat.Play();
                if (type == ItemType.AntiRad)
                {
                    // AntiRad also restores 25 warmth, capped at 100: 90 becomes 100.
                    playerData.warmcurrent = Mathf.Min(100, playerData.warmcurrent + 25);
                }
            }
        }
    }

    /// <summary>
    /// руководство на одежек
    /// </summary>
    /// <param name="clothes">слот</param>
    public void UpdateWear(ClothesStats clothes)
    {
        // A slot without a case here changes nothing.
        switch (clothes.slot)
        {
            case Slot.head:
                Head.SlotImage.sprite = clothes.inventoryItemSprite;
                Head.Type = clothes.type;
                break;
            case Slot.body:
                Body.SlotImage.sprite = clothes.inventoryItemSprite;
                Body.Type = clothes.type;
                break;
            case Slot.hand:
                Hands.SlotImage.sprite = clothes.inventoryItemSprite;
                Hands.Type = clothes.type;
                break;
            case Slot.lags:
                Lags.SlotImage.sprite = clothes.inventoryItemSprite;
                Lags.Type = clothes.type;
                break;
            case Slot.steps:
                Steps.SlotImage.sprite = clothes.inventoryItemSprite;
                Steps.Type = clothes.type;
                break;
        }
    }
    /// <summary>
    /// Надеть одежду и поменять характеристики
    /// </summary>
    /// <param name="type"></param>
    public void Wear(ItemType type)
    {
        var item = ItemsSetup.Instance.itemsDictionary[type];
        if (item is ClothesStats)
        {
            var clothes = item as ClothesStats;
            // A slot already worn blocks the item, and the item must be spent from the backpack
            // before it is worn.
            if (!Slots.ContainsKey(clothes.slot) && ConsumeItem(type))
            {
                Slots.Add(clothes.slot, type);
                UpdateWear(clothes);
                // Max stats, the warmth coefficient and bag slots are raised by the clothing's
                // values.
                playerData.ChangeMaxStats(clothes.AddHealth, clothes.AddEnergy, clothes.AddWarm, clothes.WarmCoaf, clothes.BagSlotAdd);
            }
        }
    }
    /// <summary>
    /// Used on load: applies the picture and stats for a slot already in Slots without consuming
    /// anything.
    /// </summary>
    public void LoadWear(ItemType type)
    {
        var item = ItemsSetup.Instance.itemsDictionary[type];
        if (item is ClothesStats)
        {
            var clothes = item as ClothesStats;
            if (Slots.ContainsKey(clothes.slot))
            {
                UpdateWear(clothes);
                playerData.ChangeMaxStats(clothes.AddHealth, clothes.AddEnergy, clothes.AddWarm, clothes.WarmCoaf, clothes.BagSlotAdd);
            }
        }
    }
    public void SwitchIntro(bool on) {
        // The game stays paused while the intro is shown.
        SetPause(on);
        ScreenGameGUI.SetActive(!on);
        intro.SetActive(on);
        // The joystick's first child image goes fully transparent while the intro shows and turns
        // opaque white again afterwards.
        var c = Color.white;
        if (on) { c.a = 0; }

        joy.transform.GetChild(0).GetComponent<Image>().color = c;
    }
    public void OpenTutor(){
        // The "tutor" key marks the tutorial as seen. The first opening pauses the game and writes
        // the key, so later calls only unpause.
        tutorOpened = PlayerPrefs.HasKey("tutor");
        if (tutorOpened)
            SetPause(false);
        else
        {
            tutor.SetActive(true);
            SetPause(true);
            tutorOpened = true;
            PlayerPrefs.SetString("tutor", "true");
        }
    }
    public void HideJOY()
    {
        joy.GetComponent<Canvas>().enabled = false;
        joystickImage.enabled = false;
    }
    public void ShowJOY()
    {
        joy.GetComponent<Canvas>().enabled = true;
        joystickImage.enabled = true;
    }
    public void LoadMission() {
        SwitchIntro(true);
        // tutor_ set to 1 stops Start from opening the intro on later runs.
        PlayerPrefs.SetInt("tutor_", 1);
    }
    public void LoadMenu() {
        PlayerPrefs.SetInt("money", playerController.money); 
        // money is saved before the menu scene loads.
        Application.LoadLevel("menu");
        // timeScale is reset because pause screens leave it at 0.
        Time.timeScale = 1;
    }
    public void Replay() {
        // Wipes the whole save; Update then reloads the scene.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.DeleteKey("PPX");
        PlayerPrefs.DeleteKey("PPY");
        PlayerPrefs.DeleteKey("PPZ");
        PlayerPrefs.DeleteKey("PRX");
        PlayerPrefs.DeleteKey("PRY");
        PlayerPrefs.DeleteKey("PRZ");
        PlayerPrefs.DeleteKey("L1PX");
        PlayerPrefs.DeleteKey("L1PY");
        PlayerPrefs.DeleteKey("L1PZ");
        PlayerPrefs.DeleteKey("L1RX");
        PlayerPrefs.DeleteKey("L1RY");
        PlayerPrefs.DeleteKey("L1RZ");
        PlayerPrefs.DeleteKey("L2PX");
        PlayerPrefs.DeleteKey("L2PY");
        PlayerPrefs.DeleteKey("L2PZ");
        PlayerPrefs.DeleteKey("L2RX");
        PlayerPrefs.DeleteKey("L2RY");
        PlayerPrefs.DeleteKey("L2RZ");
        PlayerPrefs.DeleteKey("L3PX");
        PlayerPrefs.DeleteKey("L3PY");
        PlayerPrefs.DeleteKey("L3PZ");
        PlayerPrefs.DeleteKey("L3RX");
        PlayerPrefs.DeleteKey("L3RY");
        PlayerPrefs.DeleteKey("L3RZ");
        PlayerPrefs.DeleteKey("L4PX");
        PlayerPrefs.DeleteKey("L4PY");
        PlayerPrefs.DeleteKey("L4PZ");
        PlayerPrefs.DeleteKey("L4RX");
        PlayerPrefs.DeleteKey("L4RY");
        PlayerPrefs.DeleteKey("L4RZ");
        PlayerPrefs.DeleteKey("L5PX");
        PlayerPrefs.DeleteKey("L5PY");
        PlayerPrefs.DeleteKey("L5PZ");
        PlayerPrefs.DeleteKey("L5RX");
        PlayerPrefs.DeleteKey("L5RY");
        PlayerPrefs.DeleteKey("L5RZ");
        
        PlayerPrefs.DeleteKey("Day");
        PlayerPrefs.DeleteKey("scores");
        PlayerPrefs.DeleteKey("playerXP");
        PlayerPrefs.DeleteKey("playerLVL");
        
        PlayerPrefs.DeleteKey("Health");
        PlayerPrefs.DeleteKey("Energy");
        PlayerPrefs.DeleteKey("Fullnes");
        PlayerPrefs.DeleteKey("Warm");
        PlayerPrefs.DeleteKey("CurrentForm");

        // Inventory counts and worn-slot keys are removed by the same names SaveAllItems writes.
        foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
        {
            ClearItem(item);
        }
        foreach (var key in Slots.Keys)
        {
            PlayerPrefs.DeleteKey(key.ToString());
        }
        // The tutorial flags are written back after the wipe so the restarted game skips the intro
        // and the tutorial.
        PlayerPrefs.SetString("tutor", "true");
        PlayerPrefs.SetInt("tutor_", 1);
        // Update performs the reload after 0.7 seconds of real time.
        reloadPending = true;
    }
    private void ClearItem(ItemType it) {
        PlayerPrefs.DeleteKey("item" + ((int)it).ToString());
    }
    /// <summary>
    /// Pausing stops time, hides the joystick, plays soundMain and cuts step volume to a tenth;
    /// resuming reverses each step. The volume changes cancel only when the calls alternate: 0.5
    /// becomes 0.05 and then 0.5 again.
    /// </summary>
    public void SetPause(bool on) {
        if (on) {
            Time.timeScale = 0;
            playerData.gameState = GameState.Pause;
            HideJOY();
            soundMain.Play();
            soundStep.volume *= 0.1f;
        }
        else {
            Time.timeScale = 1;
            playerData.gameState = GameState.Play;
            ShowJOY();
            soundMain.Stop();
            soundStep.volume *= 10f;
        }
    }
    public void ADSMapCounter(bool on)
    {   
        if (on) {
            mapCounter++;

            // Every fifth call with on set to true calls GBNHZshow.Instance.ShowNow(), e.g. on
            // calls 5 and 10; on set to false is ignored.
            if (mapCounter % 5 == 0) {
                GBNHZshow.Instance.ShowNow();
            }
        }
    }
    public void ADSCounter(bool on) {
        if (on) {
            pauseCounter++;

            // Same as ADSMapCounter, but on every third call.
            if (pauseCounter % 3 == 0) {
                GBNHZshow.Instance.ShowNow();
            }
        }
    }
    /// <summary>
    /// Needs both doMakeBots and room below botMax.
    /// </summary>
    public bool CanMakeBot()
    {
        return doMakeBots && botNum < botMax;
    }

    private void LoadPartsOfMap() {
        for (int i = 0; i < PMapa.Length; i++)
        {
            // Keys are 1-based: "Mapa1" hides PMapa[0].
            if (PlayerPrefs.HasKey("Mapa" + (i + 1).ToString()))
                PMapa[i].SetActive(false);
        }
    }

    /// <summary>
    /// Fists are looted before Equip, which looks the type up in the backpack.
    /// </summary>
    private void LoadStartingLoots() {
        LootTheItem(ItemType.Fists);
        Equip(ItemType.Fists);
    }
    // Use this for initialization
    void Start() {
        // Runs before LoadAllItems, which later resets InventorySize to the backpack's
        // distinct-type count.
        LoadStartingLoots();
        //перс впервые начал игру
        if (PlayerPrefs.GetInt("tutor_", 0) == 0)
        {
            // tutor_ is 0 only until LoadMission writes it, so the intro shows once.
            HideJOY();
            LoadMission();
        }
        //загружаем все что было сохранено
        LoadAllItems();
        LoadPartsOfMap();

        // Ground control and gravity are settled half a second later, after loading.
        StartCoroutine(LateGravity());
        // AnimatedTransform reads crystalHolder only after its first 0.6 s wait, so a transform
        // started during loading still finds it set. An object tagged Crystals must exist.
        crystalHolder = GameObject.FindGameObjectWithTag("Crystals");
        crystalHolder.SetActive(false);
    }

    IEnumerator LateGravity()
    {
        yield return new WaitForSeconds(0.5f);
        // The Owl keeps its flying setup; any other form gets ground control and gravity.
        if (balanceBar.currentType != PolymorphType.Owl)
        {
            playerControl.enabled = true;
            flyingControl.enabled = false;
            playerController.fps.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enableGravity = true;
        }
    }

    private void DayNightIndicatorControl()
    {
        // Turns the indicator by 180 minus stime degrees: stime 90 gives 90, and stime 180 gives
        // 0.
        dayNightIndicator.rotation = Quaternion.Euler(0, 0, 180 - daynight.stime);
        dayCounter.text = "DAY " + Day;
    }

    private void FixedUpdate()
    {
        // Player stats update on each physics step.
        playerData.UpdateStats();
        if(Input.GetKeyDown(KeyCode.P))
        {
            scores += 1000000;
        }

        DayNightIndicatorControl();
    }
    /// <summary>
    /// Set by Replay. Update counts unscaled time, so the reload still happens while timeScale is
    /// 0.
    /// </summary>
    bool reloadPending = false;
    float reloadTimer = 0;
    // Update is called once per frame
    void Update()
    {
        if(reloadPending)
        {
            reloadTimer += Time.unscaledDeltaTime;
            // After 0.7 s the game scene reloads and time is restored.
            if (reloadTimer > 0.7f)
            {
                Application.LoadLevel("game");
                Time.timeScale = 1;
                reloadPending = false;
            }
        }
        // Holding the A key fires; releasing it stops.
        if (Input.GetKeyDown(KeyCode.A)) weaponController.SetFire(true);
        if (Input.GetKeyUp(KeyCode.A)) weaponController.SetFire(false);
    }
    #region гейм скриптики
    GameObject go;
    float ktk;
    float ktk2;
    /// <summary>
    /// Written by CreateItem's raycast and read by CreateObject to place the spawned object.
    /// </summary>
    RaycastHit hitInfo;
    #endregion
}
