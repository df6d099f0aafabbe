/*
 * Runs the title menu as a state machine held in the static MenStat: 0 is the first-run language
 * choice, 1 the main menu, 2 options and 11 store browsing. States 100, set after New Game or
 * Load, and 70, set by OnlyLevelChoice, draw nothing in this class. Awake copies stored purchases,
 * ad status and sensitivity from PlayerPrefs into shared statics. Start lays out the buttons once
 * from the screen size and reads the language and save flags, and OnGUI draws the current state's
 * buttons and switches states. Update only counts down PressDelay, which stops an Escape press
 * that just left a submenu from also quitting.
 */
using System;

[Serializable]
public class MainMen : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// When set, Start enters state 70 instead of 0, and this class draws nothing for that state.
    /// </summary>
    public bool OnlyLevelChoice;
    [NonSerialized]
    public static int BuyedEposodes;
    [NonSerialized]
    public static int NoAdsStatus;
    /// <summary>
    /// Adds the Store button to the main menu and enables state 11.
    /// </summary>
    public bool UsingStore = true;
    /// <summary>
    /// The New Game button is still drawn, but this class ignores its press.
    /// </summary>
    public bool UseCustomNewGame;
    /// <summary>
    /// Hides the Load button entirely, because the flag is tested before GUI.Button is called.
    /// </summary>
    public bool UseCustomSaveLoad;
    public bool UseSensetiveOpt = true;
    /// <summary>
    /// Frames left before the main menu's Exit may act; set to 10 when Back leaves a submenu.
    /// </summary>
    private int PressDelay;
    /// <summary>
    /// 0 means no language chosen yet, 1 English and 2 Russian; read only in Start.
    /// </summary>
    private int LangPicked;
    [NonSerialized]
    public static int MenStat;
    [NonSerialized]
    public static int ItemInList;
    /// <summary>
    /// 1 makes Load active; 0 draws it in the inactive style with no action.
    /// </summary>
    private int SaveSlot;
    private UnityEngine.GUIStyle MenGUI;
    public UnityEngine.GUIStyle LargeMen;
    [NonSerialized]
    public static UnityEngine.Rect NewGameR;
    [NonSerialized]
    public static UnityEngine.Rect LoadR;
    private UnityEngine.Rect OptionsR;
    private UnityEngine.Rect ExitR;
    private UnityEngine.Rect StoreR;
    private UnityEngine.Rect TitleR;
    private UnityEngine.Rect MedMenR;
    private UnityEngine.Rect MedMen_1R;
    private UnityEngine.Rect LeftMen_Up;
    private UnityEngine.Rect RightMen_Up;
    private UnityEngine.Rect LeftMen_Mid;
    private UnityEngine.Rect RightMen_Mid;
    private UnityEngine.Rect LeftArr;
    private UnityEngine.Rect RightArr;
    private UnityEngine.Rect StarR;
    private UnityEngine.Rect LevelChoise;
    private float LevelChoiseX;
    private float LevelChoiseY;
    private string NewGameText = string.Empty;
    /// <summary>
    /// Screen-height fraction where the next stacked button goes; after Start it lies just below
    /// Exit.
    /// </summary>
    [NonSerialized]
    public static float MenHight;
    
    public virtual void Awake()
    {
        // Values are stored as floats and cast to int. PlayerPrefs.GetFloat returns 0 for a
        // missing key, so the first run starts with zeros.
        BuyedEposodes = (int) UnityEngine.PlayerPrefs.GetFloat("BuyedEposodes");
        NoAdsStatus = (int) UnityEngine.PlayerPrefs.GetFloat("NoAdsStatus");
        UMStats.Sens = (int) UnityEngine.PlayerPrefs.GetFloat("Sens");
    }
    
    public virtual void Start()
    {
        // Title text is 20% of the screen height.
        LargeMen.fontSize = (int) (UnityEngine.Screen.height * 0.2f);
        MenGUI = UMStats.AMG;
        // Buttons are 0.1 of the height tall with tops 0.15 apart, starting at 0.25. With Load and
        // Store both on, the tops are New Game .25, Load .40, Store .55, Options .70 and Exit .85.
        // With both off, Options moves to .40 and Exit to .55, so a disabled button leaves no gap.
        MenHight = 0.25f;
        NewGameR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * MenHight, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        MenHight += 0.15f;
        if (UMStats.USL == true)
        {
            LoadR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * MenHight, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
            MenHight += 0.15f;
        }
        if (UsingStore == true)
        {
            StoreR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * MenHight, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
            MenHight += 0.15f;
        }
        OptionsR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * MenHight, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        MenHight += 0.15f;
        ExitR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * MenHight, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        MenHight += 0.15f;
        // Fixed rectangles shared by the language chooser, the options rows and the store arrows.
        MedMenR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        MedMen_1R = new UnityEngine.Rect(UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.55f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        LeftMen_Up = new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        LeftMen_Mid = new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        RightMen_Up = new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        RightMen_Mid = new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.1f);
        LeftArr = new UnityEngine.Rect(0, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.width * 0.2f);
        RightArr = new UnityEngine.Rect(UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.width * 0.2f);
        TitleR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.6f, UnityEngine.Screen.height * 0.2f);
        LangPicked = (int) UnityEngine.PlayerPrefs.GetFloat("LangPicked");
        SaveSlot = (int) UnityEngine.PlayerPrefs.GetFloat("SaveSlot");
        if (OnlyLevelChoice == true)
        {
            MenStat = 70;
        }
        else
        {
            MenStat = 0;
        }
    }
    
    public virtual void Update()
    {
        if (PressDelay != 0)
        {
            PressDelay--;
        }
    }
    
    public virtual void OnGUI()
    {
        if (MenStat == 0)
        {
            // First run: the language chooser appears, and its heading is a button whose press
            // does nothing.
            if (LangPicked == 0)
            {
                if (UnityEngine.GUI.Button(TitleR, UMLang.LangTe, LargeMen))
                {
                }
                if (UnityEngine.GUI.Button(MedMenR, UMLang.English, MenGUI))
                {
                    MenStat = 1;
                    UMStats.Lang = 0;
                    // Stored as 1 or 2 rather than 0 or 1, so a stored 0 still means that no
                    // language was chosen.
                    UnityEngine.PlayerPrefs.SetFloat("LangPicked", 1);
                }
                if (UnityEngine.GUI.Button(MedMen_1R, UMLang.Russian, MenGUI))
                {
                    MenStat = 1;
                    UMStats.Lang = 1;
                    UnityEngine.PlayerPrefs.SetFloat("LangPicked", 2);
                }
            }
            else
            {
                // A stored choice maps back to the language code (1 to 0, 2 to 1), and the chooser
                // is skipped.
                if (LangPicked == 1)
                {
                    UMStats.Lang = 0;
                }
                if (LangPicked == 2)
                {
                    UMStats.Lang = 1;
                }
                MenStat = 1;
            }
        }
        if (MenStat == 1)
        {
            if (UMStats.USL == true)
            {
                NewGameText = UMLang.NewGame;
            }
            else
            {
                NewGameText = UMLang.StartGame;
            }
            // GUI.Button is called first so the button is always drawn; UseCustomNewGame only
            // cancels the action.
            if (UnityEngine.GUI.Button(NewGameR, NewGameText, MenGUI) && !UseCustomNewGame)
            {
                // MenStat moves to 100 first, so this menu draws nothing more. The scene named by
                // UMStats.MSN is then loaded and the shared game state is reset.
                MenStat = 100;
                UnityEngine.Application.LoadLevel(UMStats.MSN);
                UMStats.ResetItems = true;
                UMHar.ResetHars();
                UMHar.GenLvlSeed();
                UMQuests.NewGame();
            }
            if (UMStats.USL == true)
            {
                // Without a save, Load is drawn in the UMStats.IMG style and its press does
                // nothing.
                if (SaveSlot == 0 && UnityEngine.GUI.Button(LoadR, UMLang.LoadGame, UMStats.IMG))
                {
                }
                if (SaveSlot == 1 && !UseCustomSaveLoad && UnityEngine.GUI.Button(LoadR, UMLang.LoadGame, MenGUI))
                {
                    MenStat = 100;
                    UMSaveLoad.LoadPlayer();
                }
            }
            if (UsingStore == true && UnityEngine.GUI.Button(StoreR, UMLang.Store, MenGUI))
            {
                MenStat = 11;
            }
            if (UnityEngine.GUI.Button(OptionsR, UMLang.Options, MenGUI))
            {
                MenStat = 2;
            }
            // The button is evaluated first, so it is drawn whatever the key state.
            if (UnityEngine.GUI.Button(ExitR, UMLang.Exit, MenGUI) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            {
                // When Escape leaves options or the store through Back, MenStat becomes 1 and
                // PressDelay 10. GetKeyDown stays true for the rest of that frame, so the next
                // OnGUI call would otherwise quit at once.
                if (PressDelay == 0)
                {
                    UnityEngine.Application.Quit();
                }
            }
        }
        if (MenStat == 2)
        {
            if (UnityEngine.GUI.Button(TitleR, UMLang.Options, LargeMen))
            {
            }
            if (UnityEngine.GUI.Button(LeftMen_Up, UMLang.LangTe, UMStats.IMG))
            {
            }
            // Each press flips the language to the other option and stores it in LangPicked, as
            // the first-run chooser does (1 English, 2 Russian).
            if (UMStats.Lang == 0 && UnityEngine.GUI.Button(RightMen_Up, UMLang.English, MenGUI))
            {
                UMStats.Lang = 1;
                UnityEngine.PlayerPrefs.SetFloat("LangPicked", 2);
            }
            if (UMStats.Lang == 1 && UnityEngine.GUI.Button(RightMen_Up, UMLang.Russian, MenGUI))
            {
                UMStats.Lang = 0;
                UnityEngine.PlayerPrefs.SetFloat("LangPicked", 1);
            }
            // The button shows the current sensitivity: 0 Norm, 1 Fast, 2 Slow. Each press moves 0
            // to 1, 1 to 2 and 2 back to 0.
            if (UseSensetiveOpt == true)
            {
                if (UnityEngine.GUI.Button(LeftMen_Mid, UMLang.SensT, UMStats.IMG))
                {
                }
                if (UMStats.Sens == 0 && UnityEngine.GUI.Button(RightMen_Mid, UMLang.Norm, MenGUI))
                {
                    UMStats.Sens = 1;
                }
                if (UMStats.Sens == 1 && UnityEngine.GUI.Button(RightMen_Mid, UMLang.Fast, MenGUI))
                {
                    UMStats.Sens = 2;
                }
                if (UMStats.Sens == 2 && UnityEngine.GUI.Button(RightMen_Mid, UMLang.Slow, MenGUI))
                {
                    UMStats.Sens = 0;
                }
            }
        }
        if (MenStat == 11)
        {
            // ItemInList is kept within 0 to UMStats.StIt inclusive; this class only moves the
            // index.
            if (UnityEngine.GUI.Button(LeftArr, "<", LargeMen) && ItemInList > 0)
            {
                ItemInList--;
            }
            if (UnityEngine.GUI.Button(RightArr, ">", LargeMen) && ItemInList < UMStats.StIt)
            {
                ItemInList++;
            }
        }
        // Back is shared by options and the store. Saving Sens here is the only place sensitivity
        // is written back to PlayerPrefs.
        if (MenStat == 2 || MenStat == 11)
        {
            if (UnityEngine.GUI.Button(ExitR, UMLang.Back, MenGUI) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            {
                MenStat = 1;
                PressDelay = 10;
                UnityEngine.PlayerPrefs.SetFloat("Sens", UMStats.Sens);
            }
        }
        if (MenStat == 11)
        {
            if (UnityEngine.GUI.Button(ExitR, UMLang.Back, MenGUI) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            {
                MenStat = 1;
                PressDelay = 10;
            }
        }
    }
}
