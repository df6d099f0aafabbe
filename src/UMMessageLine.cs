/*
 * Displays short timed messages and modal message boxes through Unity's immediate-mode GUI.
 * Callers use the static ShowMsg, ShowMsgBox and ShowOptBox methods, which only set shared static
 * state; each instance then draws that state in OnGUI using the layout chosen by LineMode. A
 * message stays visible while MassageTimer, set to 6 seconds per call, is above zero as Update
 * counts it down. While a box is open UMStats.CustomPause is true, and any button that closes the
 * box sets it back to false.
 */
using System;
using UnityEngine;

public enum Mode { SmallBottomLine, TalkingCharacter }

[System.Serializable]
public class UMMessageLine : MonoBehaviour
{
    [NonSerialized]
    public static float MassageTimer;
    private Rect MsgLine;
    [NonSerialized]
    public static string textStreeng = string.Empty;
    [NonSerialized]
    public static bool ShowingBox;
    private Rect ShowingBoxR;
    private Rect ShowingBoxButtonR;
    private Rect ShowingBoxTextR;
    [NonSerialized]
    public static string textStreengBox = string.Empty;
    private Texture2D Ramk2D;
    [NonSerialized]
    public static bool ShowinOptBox;
    private Rect ShowingOptBoxButtonR;
    private Rect ShowingOptBoxButton1R;
    private GUIStyle LocalGUI;
    public Texture2D Background;
    public Texture2D Character;
    private Rect BackgroundR;
    private Rect CharacterR;
    [NonSerialized]
    public static bool LevelLoad;
    [NonSerialized]
    public static string LevelLoadName = string.Empty;

    public Mode LineMode;

    public virtual void Awake()
    {
        textStreeng = string.Empty;
    }

    /// <summary>
    /// Rects are fractions of the screen size taken once here, so later resolution changes are not
    /// picked up; at 1920x1080 the bottom line is x 96, y 918, width 1728, height 108, with font
    /// size 64.
    /// </summary>
    public virtual void Start()
    {
        ShowingBox = false;
        Ramk2D = UMStats.RTe;
        LocalGUI = UMStats.AMG;
        MassageTimer = 0;
        if (LineMode == Mode.SmallBottomLine)
        {
            MsgLine = new Rect((Screen.width * 0.05f), (Screen.height * 0.85f), (Screen.width * 0.9f), (Screen.height * 0.1f));
            LocalGUI.fontSize = (int)(Screen.height * 0.06f);
        }
        if (LineMode == Mode.TalkingCharacter)
        {
            MsgLine = new Rect((Screen.width * 0.32f), (Screen.height * 0.71f), (Screen.width * 0.4f), (Screen.height * 0.15f));
            LocalGUI.fontSize = (int)(Screen.height * 0.2f);
        }
        ShowingBoxR = new Rect((Screen.width * 0.3f), (Screen.height * 0.3f), (Screen.width * 0.4f), (Screen.height * 0.4f));
        ShowingBoxButtonR = new Rect((Screen.width * 0.35f), (Screen.height * 0.6f), (Screen.width * 0.1f), (Screen.height * 0.1f));
        ShowingOptBoxButtonR = new Rect((Screen.width * 0.55f), (Screen.height * 0.6f), (Screen.width * 0.1f), (Screen.height * 0.1f));
        ShowingOptBoxButton1R = new Rect((Screen.width * 0.33f), (Screen.height * 0.6f), (Screen.width * 0.1f), (Screen.height * 0.1f));
        ShowingBoxTextR = new Rect((Screen.width * 0.33f), (Screen.height * 0.33f), (Screen.width * 0.34f), (Screen.height * 0.34f));
        BackgroundR = new Rect((Screen.width * 0.3f), (Screen.height * 0.7f), (Screen.width * 0.5f), (Screen.height * 0.25f));
        // A square whose side is 30% of screen width, placed so its bottom edge meets the screen
        // bottom: at 1920x1080 the side is 576 and y is 1080 - 576 = 504.
        CharacterR = new Rect((Screen.width * 0.7f), (Screen.height) - (Screen.width * 0.3f), (Screen.width * 0.3f), (Screen.width * 0.3f));
    }

    public virtual void Update()
    {
        // Time.deltaTime follows Time.timeScale, so the countdown halts while time is scaled to
        // zero; the timer can end slightly below zero, which OnGUI treats as hidden.
        if (MassageTimer > 0)
        {
            MassageTimer -= 1 * Time.deltaTime;
        }
    }

    /// <summary>
    /// Codes 1 and 100 pick a text from UMLang in the current language; any other code restarts the
    /// 6-second timer with the previous text.
    /// </summary>
    public static void ShowMsg(int NoMessage)
    {
        MassageTimer = 6;
        if (NoMessage == 1)
            textStreeng = UMLang.LockedT;

        if (NoMessage == 100)
            textStreeng = UMLang.Tutorial_1;
    }

    public static void ShowMsg(string StringM)
    {
        MassageTimer = 6;
        textStreeng = StringM;
    }

    public virtual void OnGUI()
    {
        if (MassageTimer > 0)
        {
            if (LineMode == Mode.SmallBottomLine)
                GUI.Label(MsgLine, textStreeng, UMStats.SWLO);

            if (LineMode == Mode.TalkingCharacter)
            {
                GUI.DrawTexture(BackgroundR, Background);
                GUI.DrawTexture(CharacterR, Character);
                GUI.Label(MsgLine, textStreeng, UMStats.SWLO);
            }
        }

        if (ShowingBox == true)
        {
            GUI.DrawTexture(ShowingBoxR, Ramk2D);
            GUI.Label(ShowingBoxTextR, textStreengBox, UMStats.SWLO);
            // OK appears only for plain boxes; option boxes show Yes and No instead, with Yes on
            // the left.
            if (!ShowinOptBox && GUI.Button(ShowingBoxButtonR, "OK", LocalGUI))
            {
                ShowingBox = false;
                UMStats.CustomPause = false;
            }

            if (ShowinOptBox == true)
            {
                // No closes the box but leaves LevelLoad and LevelLoadName unchanged.
                if (GUI.Button(ShowingOptBoxButtonR, UMLang.No, LocalGUI))
                {
                    ShowingBox = false;
                    ShowinOptBox = false;
                    UMStats.CustomPause = false;
                }

                if (GUI.Button(ShowingOptBoxButton1R, UMLang.Yes, LocalGUI))
                {
                    ShowingBox = false;
                    ShowinOptBox = false;
                    UMStats.CustomPause = false;
                    // For Yes to change scene, LevelLoad and LevelLoadName must be set before or
                    // with ShowOptBox, which sets neither itself.
                    if (LevelLoad == true)
                    {
                        ShowingBox = false;
                        ShowinOptBox = false;
                        UMStats.CustomPause = false;
                        LevelLoad = false;
                        Application.LoadLevel(LevelLoadName);
                    }
                }
            }
        }
    }

    public static void ShowMsgBox(string StringMB)
    {
        ShowingBox = true;
        textStreengBox = StringMB;
        UMStats.CustomPause = true;
        // Clearing ShowinOptBox turns an already open Yes/No box into an OK box with the new text.
        ShowinOptBox = false;
    }

    public static void ShowOptBox(string StringMB)
    {
        ShowingBox = true;
        ShowinOptBox = true;
        textStreengBox = StringMB;
        UMStats.CustomPause = true;
    }
}
