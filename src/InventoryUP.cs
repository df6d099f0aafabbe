/*
 * Shows a paged, touch-driven grid of items over the game view and reports which item the player
 * tapped. Update rebuilds every rectangle from the current screen size each frame. It then reads
 * touches to open or close the grid, turn pages and record a tapped cell, with PressDelay acting
 * as a shared frame countdown that all of these taps respect. OnGUI walks the item tables in
 * UMItems and skips entries whose amount is not above zero. It lays the rest out eight per page,
 * or four in one-row mode, and when the recorded cell matches the cell being drawn it turns the
 * cell into an entry index and passes that on through Connector and PlaceItems. The recorded tap
 * is cleared at the end of each open-grid OnGUI pass, so it only works if Update sets it before
 * the draw that consumes it.
 */
using System;

[Serializable]
public class InventoryUP : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// When set, Start opens the grid, and the toggle button is neither drawn nor tappable, so the
    /// grid stays open.
    /// </summary>
    public bool InventAlwaysOn;
    /// <summary>
    /// Hides only the toggle button's picture; Update does not read this flag, so touching the
    /// button's rectangle still opens and closes the grid.
    /// </summary>
    public bool HiddenInvent;
    public bool EquippingCharacter;
    /// <summary>
    /// One-row mode shows and reads only cells 1 to 4 and moves both arrows up to the top row. The
    /// 40 entries then span ten pages of four instead of five pages of eight.
    /// </summary>
    public bool OneLineInvent;
    [NonSerialized]
    public static int InventorySize = 4;
    /// <summary>
    /// Touch position after Update has flipped it into GUI coordinates, where y grows downward.
    /// </summary>
    private UnityEngine.Vector2 touchPosition;
    public UnityEngine.Texture2D Inventory;
    private UnityEngine.Rect InventoryT;
    [NonSerialized]
    public static UnityEngine.Texture2D InventoryBtn;
    public UnityEngine.Texture2D ArrowLeft;
    public UnityEngine.Texture2D ArrowRight;
    private UnityEngine.Rect ArrowLeftR;
    private UnityEngine.Rect ArrowRightR;
    public UnityEngine.Texture2D PlaceForItem;
    /// <summary>
    /// Cell rectangles in reading order: cells 1-4 form the top row and cells 5-8 the second row.
    /// The item picture is drawn into these.
    /// </summary>
    private UnityEngine.Rect PlaceForItem_1;
    private UnityEngine.Rect PlaceForItem_2;
    private UnityEngine.Rect PlaceForItem_3;
    private UnityEngine.Rect PlaceForItem_4;
    private UnityEngine.Rect PlaceForItem_5;
    private UnityEngine.Rect PlaceForItem_6;
    private UnityEngine.Rect PlaceForItem_7;
    private UnityEngine.Rect PlaceForItem_8;
    /// <summary>
    /// Tap and label rectangles for cells 1-8, each shifted by 0.01 of the screen width and 0.08 of
    /// the screen height from its cell. Only these areas accept item taps, and the item's amount is
    /// written into them.
    /// </summary>
    private UnityEngine.Rect PlaceForItemQ_1;
    private UnityEngine.Rect PlaceForItemQ_2;
    private UnityEngine.Rect PlaceForItemQ_3;
    private UnityEngine.Rect PlaceForItemQ_4;
    private UnityEngine.Rect PlaceForItemQ_5;
    private UnityEngine.Rect PlaceForItemQ_6;
    private UnityEngine.Rect PlaceForItemQ_7;
    private UnityEngine.Rect PlaceForItemQ_8;
    private UnityEngine.Rect PlaceForWeapon;
    /// <summary>
    /// Cell and label rectangles for the next entry that gets shown; CheckCellID moves them
    /// whenever CellID changes.
    /// </summary>
    private UnityEngine.Rect PlaceForItemLocateR;
    private UnityEngine.Rect PlaceForItemLocateQR;
    private bool InventOpened;
    /// <summary>
    /// Frames left before another tap is accepted. Each accepted button or cell tap sets it to 10,
    /// and Update lowers it by one per frame down to 0.
    /// </summary>
    private int PressDelay;
    private int ItemListing;
    /// <summary>
    /// 0-based position in the page for the next non-empty entry: 0-7, or 0-3 in one-row mode.
    /// </summary>
    private int CellID;
    /// <summary>
    /// Starts at MaxSlots and drops by one for each non-empty entry. With MaxSlots at 40, the nth
    /// non-empty entry is filtered while SlotsUsed is 41 - n, and that value picks its page.
    /// </summary>
    private int SlotsUsed;
    /// <summary>
    /// Loop counter in OnGUI that runs from MaxSlots down to 1. The entry it stands for is
    /// MaxSlots1 - ItemID, so 40 stands for entry 1.
    /// </summary>
    private int ItemID;
    /// <summary>
    /// Amount read from UMItems.Item for the entry under test; only values above zero are shown.
    /// </summary>
    private int ItemID_N;
    private UnityEngine.Texture2D ItemTexture;
    /// <summary>
    /// Number of table entries scanned. The page windows in OnGUI and the id-to-entry table in
    /// CheckCellID are written for the default of 40.
    /// </summary>
    public int MaxSlots = 40;
    /// <summary>
    /// Set to MaxSlots + 1 in Start and used to turn a loop counter back into an entry index.
    /// </summary>
    private int MaxSlots1;
    /// <summary>
    /// Width factor for the label rectangles, as a share of screen width.
    /// </summary>
    private float InvWidth = 0.1f;
    private int ItemPressedID;
    private int ItemPressedIDRe;
    /// <summary>
    /// Cell number 1-8 tapped in Update and not yet handled by OnGUI, or -1 when no tap is pending.
    /// </summary>
    private int SlotPressedID = -1;
    /// <summary>
    /// Entry index that CheckCellID computes for the next loop step.
    /// </summary>
    private int SetVal;
    /// <summary>
    /// EquippingCharacter starts on, which draws the extra slot at PlaceForWeapon while the grid is
    /// open.
    /// </summary>
    public InventoryUP()
    {
        EquippingCharacter = true;
    }
    
    public virtual void Start()
    {
        // ProcessingItem relies on this value to turn a loop counter into an entry index.
        MaxSlots1 = MaxSlots + 1;
        if (InventAlwaysOn == true)
        {
            InventOpened = true;
        }
        // Takes the button background from UMStats and stores it in the static InventoryBtn.
        InventoryBtn = UMStats.BPc;
    }
    
    public virtual void Update()
    {
        if (PressDelay != 0)
        {
            PressDelay--;
        }
        // Rectangles are rebuilt every frame so the layout follows screen size changes. Cells are
        // squares 0.1 of the width wide. On a 1920x1080 screen, cell 1 sits at (768, 10.8) and is
        // 192 px square, and the second row starts at y 226.8.
        InventoryT = new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_1 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_2 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.51f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_3 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.62f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_4 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.73f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_5 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.21f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_6 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.51f, UnityEngine.Screen.height * 0.21f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_7 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.62f, UnityEngine.Screen.height * 0.21f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        PlaceForItem_8 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.73f, UnityEngine.Screen.height * 0.21f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        // In two-row mode the arrows sit at 0.1 of the height, beside both rows; in one-row mode
        // they sit level with the top row.
        if (!OneLineInvent)
        {
            ArrowLeftR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.29f, UnityEngine.Screen.height * 0.1f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
            ArrowRightR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.84f, UnityEngine.Screen.height * 0.1f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        }
        if (OneLineInvent == true)
        {
            ArrowLeftR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.29f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
            ArrowRightR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.84f, UnityEngine.Screen.height * 0.01f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        }
        PlaceForItemQ_1 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.41f, UnityEngine.Screen.height * 0.09f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_2 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.52f, UnityEngine.Screen.height * 0.09f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_3 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.63f, UnityEngine.Screen.height * 0.09f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_4 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.74f, UnityEngine.Screen.height * 0.09f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_5 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.41f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_6 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.52f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_7 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.63f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForItemQ_8 = new UnityEngine.Rect(UnityEngine.Screen.width * 0.74f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * InvWidth, UnityEngine.Screen.width * 0.05f);
        PlaceForWeapon = new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.2f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        // Every touch is checked in turn, but once one touch is accepted and sets PressDelay, the
        // remaining touches that frame fail the PressDelay check below.
        for (int touchIndex = 0; touchIndex < UnityEngine.Input.touchCount; touchIndex++)
        {
            touchPosition = UnityEngine.Input.GetTouch(touchIndex).position;
            // Touch positions are measured from the bottom of the screen and GUI rectangles from
            // the top, so y is flipped before any Contains test.
            touchPosition.y = UnityEngine.Screen.height - touchPosition.y;
            // No input is taken while paused, in a cutscene or under the custom pause; OnGUI hides
            // the grid under the same three flags.
            if (PressDelay == 0 && !UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
            {
                if (InventoryT.Contains(touchPosition) && !InventAlwaysOn)
                {
                    PressDelay = 10;
                    if (!InventOpened)
                    {
                        InventOpened = true;
                    }
                    else
                    {
                        InventOpened = false;
                    }
                }
                if (InventOpened == true)
                {
                    // The left arrow stops at page 0.
                    if (ArrowLeftR.Contains(touchPosition))
                    {
                        PressDelay = 10;
                        if (ItemListing != 0)
                        {
                            ItemListing--;
                        }
                    }
                    // The PressDelay check stops the right arrow from firing on the same pass in
                    // which the toggle or the left arrow was just accepted.
                    if (ArrowRightR.Contains(touchPosition) && PressDelay == 0)
                    {
                        PressDelay = 10;
                        // The two-row layout has pages 0 to 4, the one-row layout pages 0 to 9.
                        if (ItemListing < (OneLineInvent ? 9 : 4))
                        {
                            ItemListing++;
                        }
                    }
                    // Item taps only record the slot, then wait out PressDelay like the buttons, so
                    // a held touch uses the item once.
                    if (PlaceForItemQ_1.Contains(touchPosition))
                    {
                        DoSomethingWithItem(1);
                    }
                    if (PlaceForItemQ_2.Contains(touchPosition))
                    {
                        DoSomethingWithItem(2);
                    }
                    if (PlaceForItemQ_3.Contains(touchPosition))
                    {
                        DoSomethingWithItem(3);
                    }
                    if (PlaceForItemQ_4.Contains(touchPosition))
                    {
                        DoSomethingWithItem(4);
                    }
                    // Second-row cells only take taps in two-row mode, matching what OnGUI draws.
                    if (!OneLineInvent)
                    {
                        if (PlaceForItemQ_5.Contains(touchPosition))
                        {
                            DoSomethingWithItem(5);
                        }
                        if (PlaceForItemQ_6.Contains(touchPosition))
                        {
                            DoSomethingWithItem(6);
                        }
                        if (PlaceForItemQ_7.Contains(touchPosition))
                        {
                            DoSomethingWithItem(7);
                        }
                        if (PlaceForItemQ_8.Contains(touchPosition))
                        {
                            DoSomethingWithItem(8);
                        }
                    }
                }
            }
        }
    }
    
    public virtual void OnGUI()
    {
        if (!InventAlwaysOn && !HiddenInvent && !UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
        {
            // The toggle button is drawn in two layers in one rectangle: the shared background
            // first, then the Inventory picture on top.
            UnityEngine.GUI.DrawTexture(InventoryT, InventoryBtn);
            UnityEngine.GUI.DrawTexture(InventoryT, Inventory);
        }
        if (InventOpened == true && !UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
        {
            UnityEngine.GUI.DrawTexture(PlaceForItem_1, PlaceForItem);
            UnityEngine.GUI.DrawTexture(PlaceForItem_2, PlaceForItem);
            UnityEngine.GUI.DrawTexture(PlaceForItem_3, PlaceForItem);
            UnityEngine.GUI.DrawTexture(PlaceForItem_4, PlaceForItem);
            if (!OneLineInvent)
            {
                UnityEngine.GUI.DrawTexture(PlaceForItem_5, PlaceForItem);
                UnityEngine.GUI.DrawTexture(PlaceForItem_6, PlaceForItem);
                UnityEngine.GUI.DrawTexture(PlaceForItem_7, PlaceForItem);
                UnityEngine.GUI.DrawTexture(PlaceForItem_8, PlaceForItem);
            }
            UnityEngine.GUI.DrawTexture(ArrowLeftR, ArrowLeft);
            UnityEngine.GUI.DrawTexture(ArrowRightR, ArrowRight);
            if (EquippingCharacter == true)
            {
                UnityEngine.GUI.DrawTexture(PlaceForWeapon, PlaceForItem);
            }
            // The walk state is reset on each pass. Entry 1 is preloaded here because CheckCellID
            // only loads an entry after a step.
            CellID = 0;
            SlotsUsed = MaxSlots;
            ItemID = MaxSlots;
            ItemID_N = UMItems.Item[1];
            PlaceForItemLocateQR = PlaceForItemQ_1;
            PlaceForItemLocateR = PlaceForItem_1;
            ItemTexture = UMItems.IP[1];
            // Each step tests entry MaxSlots1 - ItemID. For example, if entries 1 and 3 hold items
            // and entry 2 is empty, entry 1 is shown with SlotsUsed 40 in cell 0 and entry 2 is
            // skipped without moving the cell. Entry 3 then gets SlotsUsed 39 and cell 1, so empty
            // entries leave no gaps.
            while (ItemID != 0)
            {
                if (ItemID_N > 0)
                {
                    if (!OneLineInvent)
                    {
                        // With eight per page, page p shows SlotsUsed values above 32 - 8p and up
                        // to 40 - 8p. That is the (8p+1)th to (8p+8)th non-empty entry; page 1,
                        // for instance, takes values 25 to 32, the 9th to 16th.
                        if (ItemListing == 0 && SlotsUsed > 32)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 1 && SlotsUsed > 24 && SlotsUsed < 33)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 2 && SlotsUsed > 16 && SlotsUsed < 25)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 3 && SlotsUsed > 8 && SlotsUsed < 17)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 4 && SlotsUsed > 0 && SlotsUsed < 9)
                        {
                            ShowItem();
                        }
                        // CellID advances for every non-empty entry, whatever page is shown, and
                        // wraps after 8. This keeps it equal to the entry's position in its page,
                        // so the 9th non-empty entry lands in cell 0 of page 1.
                        if (CellID < 7)
                        {
                            CellID++;
                        }
                        else
                        {
                            CellID = 0;
                        }
                    }
                    if (OneLineInvent == true)
                    {
                        // With four per page, page p shows SlotsUsed values above 36 - 4p and up
                        // to 40 - 4p.
                        if (ItemListing == 0 && SlotsUsed > 36)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 1 && SlotsUsed > 32 && SlotsUsed < 37)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 2 && SlotsUsed > 28 && SlotsUsed < 33)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 3 && SlotsUsed > 24 && SlotsUsed < 29)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 4 && SlotsUsed > 20 && SlotsUsed < 25)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 5 && SlotsUsed > 16 && SlotsUsed < 21)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 6 && SlotsUsed > 12 && SlotsUsed < 17)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 7 && SlotsUsed > 8 && SlotsUsed < 13)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 8 && SlotsUsed > 4 && SlotsUsed < 9)
                        {
                            ShowItem();
                        }
                        if (ItemListing == 9 && SlotsUsed > 0 && SlotsUsed < 5)
                        {
                            ShowItem();
                        }
                        if (CellID < 3)
                        {
                            CellID++;
                        }
                        else
                        {
                            CellID = 0;
                        }
                    }
                    // Only non-empty entries use up a SlotsUsed value.
                    SlotsUsed--;
                    ItemID--;
                    // Moves the locate rectangles to the new cell and preloads the amount and
                    // texture of the next entry.
                    CheckCellID();
                }
                else
                {
                    ItemID--;
                    // An empty entry keeps CellID as it is, so the next non-empty entry takes the
                    // same cell.
                    CheckCellID();
                }
            }
            // A tap on a cell that showed no item is dropped, so no later page fires it.
            SlotPressedID = -1;
        }
    }
    
    /// <summary>
    /// Does two lookups: CellID to the cell and label rectangles, then ItemID to the entry index
    /// SetVal, which equals 41 - ItemID (39 gives 2, 1 gives 40). Neither 40 nor 0 has a case, so
    /// SetVal keeps its last value. 40 never arrives because the walk decrements before calling
    /// here. At 0 the call reloads entry 40 and the loop then ends.
    /// </summary>
    private void CheckCellID()
    {
        {
            // Cells 4-7 are only reached in two-row mode, because one-row mode wraps CellID after
            // 3.
            int cell = CellID;
            if (cell == 0)
            {
                PlaceForItemLocateQR = PlaceForItemQ_1;
                PlaceForItemLocateR = PlaceForItem_1;
            }
            else if (cell == 1)
            {
                PlaceForItemLocateQR = PlaceForItemQ_2;
                PlaceForItemLocateR = PlaceForItem_2;
            }
            else if (cell == 2)
            {
                PlaceForItemLocateQR = PlaceForItemQ_3;
                PlaceForItemLocateR = PlaceForItem_3;
            }
            else if (cell == 3)
            {
                PlaceForItemLocateQR = PlaceForItemQ_4;
                PlaceForItemLocateR = PlaceForItem_4;
            }
            else if (cell == 4)
            {
                PlaceForItemLocateQR = PlaceForItemQ_5;
                PlaceForItemLocateR = PlaceForItem_5;
            }
            else if (cell == 5)
            {
                PlaceForItemLocateQR = PlaceForItemQ_6;
                PlaceForItemLocateR = PlaceForItem_6;
            }
            else if (cell == 6)
            {
                PlaceForItemLocateQR = PlaceForItemQ_7;
                PlaceForItemLocateR = PlaceForItem_7;
            }
            else if (cell == 7)
            {
                PlaceForItemLocateQR = PlaceForItemQ_8;
                PlaceForItemLocateR = PlaceForItem_8;
            }
        }
        {
            int id = ItemID;
            if (id == 39)
            {
                SetVal = 2;
            }
            else if (id == 38)
            {
                SetVal = 3;
            }
            else if (id == 37)
            {
                SetVal = 4;
            }
            else if (id == 36)
            {
                SetVal = 5;
            }
            else if (id == 35)
            {
                SetVal = 6;
            }
            else if (id == 34)
            {
                SetVal = 7;
            }
            else if (id == 33)
            {
                SetVal = 8;
            }
            else if (id == 32)
            {
                SetVal = 9;
            }
            else if (id == 31)
            {
                SetVal = 10;
            }
            else if (id == 30)
            {
                SetVal = 11;
            }
            else if (id == 29)
            {
                SetVal = 12;
            }
            else if (id == 28)
            {
                SetVal = 13;
            }
            else if (id == 27)
            {
                SetVal = 14;
            }
            else if (id == 26)
            {
                SetVal = 15;
            }
            else if (id == 25)
            {
                SetVal = 16;
            }
            else if (id == 24)
            {
                SetVal = 17;
            }
            else if (id == 23)
            {
                SetVal = 18;
            }
            else if (id == 22)
            {
                SetVal = 19;
            }
            else if (id == 21)
            {
                SetVal = 20;
            }
            else if (id == 20)
            {
                SetVal = 21;
            }
            else if (id == 19)
            {
                SetVal = 22;
            }
            else if (id == 18)
            {
                SetVal = 23;
            }
            else if (id == 17)
            {
                SetVal = 24;
            }
            else if (id == 16)
            {
                SetVal = 25;
            }
            else if (id == 15)
            {
                SetVal = 26;
            }
            else if (id == 14)
            {
                SetVal = 27;
            }
            else if (id == 13)
            {
                SetVal = 28;
            }
            else if (id == 12)
            {
                SetVal = 29;
            }
            else if (id == 11)
            {
                SetVal = 30;
            }
            else if (id == 10)
            {
                SetVal = 31;
            }
            else if (id == 9)
            {
                SetVal = 32;
            }
            else if (id == 8)
            {
                SetVal = 33;
            }
            else if (id == 7)
            {
                SetVal = 34;
            }
            else if (id == 6)
            {
                SetVal = 35;
            }
            else if (id == 5)
            {
                SetVal = 36;
            }
            else if (id == 4)
            {
                SetVal = 37;
            }
            else if (id == 3)
            {
                SetVal = 38;
            }
            else if (id == 2)
            {
                SetVal = 39;
            }
            else if (id == 1)
            {
                SetVal = 40;
            }
        }
        // The amount and texture loaded here are what the next loop step tests and draws.
        ItemID_N = UMItems.Item[SetVal];
        ItemTexture = UMItems.IP[SetVal];
    }
    
    /// <summary>
    /// Called from Update with a cell number 1-8. It only records the cell and starts the 10-frame
    /// delay; the item is reported later by ShowItem during OnGUI.
    /// </summary>
    private void DoSomethingWithItem(int ChB)
    {
        PressDelay = 10;
        SlotPressedID = ChB;
    }
    
    /// <summary>
    /// Publishes the entry index to the static Connector field first, then passes it to
    /// PlaceItems.PressedItem.
    /// </summary>
    private void SendValue()
    {
        Connector.PressedItemInInventory = ItemPressedIDRe;
        PlaceItems.PressedItem(ItemPressedIDRe);
    }
    
    /// <summary>
    /// Turns the loop counter back into the entry index. With MaxSlots at 40, ItemID 38 gives 41 -
    /// 38 = 3, the same index CheckCellID used to load the amount and texture being shown.
    /// </summary>
    private void ProcessingItem(int PRI)
    {
        ItemPressedID = PRI;
        ItemPressedIDRe = MaxSlots1 - ItemPressedID;
        SendValue();
    }
    
    /// <summary>
    /// Handles one visible entry: it first reports a pending tap on this cell, then draws the
    /// entry.
    /// </summary>
    private void ShowItem()
    {
        // Runs only for items the page filter shows, while CellID still points at their cell, so
        // a tap fires for the item shown in the tapped cell. CellID is 0-based, slots 1-based.
        if (SlotPressedID == CellID + 1)
        {
            ProcessingItem(ItemID);
            // Cleared at once so the tap is reported a single time, even though Unity calls OnGUI
            // more than once per frame.
            SlotPressedID = -1;
        }
        // An entry without a texture is neither drawn nor labelled, but it still takes its cell
        // and can still be tapped.
        if (!(ItemTexture == null))
        {
            UnityEngine.GUI.DrawTexture(PlaceForItemLocateR, ItemTexture);
            // The amount is converted to text and written into the label rectangle.
            UnityEngine.GUI.Label(PlaceForItemLocateQR, string.Empty + ItemID_N);
        }
    }
}
