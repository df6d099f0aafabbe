/*
 * Keeps the game's on-screen text in static string fields and fills them with English or Russian
 * according to UMStats.Lang. Other scripts, UMMessageLine among them, read the fields directly, so
 * a single active instance of this component keeps the text current everywhere. Update rewrites
 * every translated field on each frame, so a change to UMStats.Lang shows up on the next frame
 * without any further call, while Start sets only the two language names. Until the first Update
 * has run, the translated fields still hold string.Empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UMLang : MonoBehaviour
{
    /// <summary>
    /// Every text field is static and shared by all scripts and by all instances of this component;
    /// each begins as string.Empty, so text read before this component's first Update, for example
    /// from another object's Start, comes out blank.
    /// </summary>
    [NonSerialized]
    public static string NewGame = string.Empty;
    [NonSerialized]
    public static string StartGame = string.Empty;
    [NonSerialized]
    public static string LoadGame = string.Empty;
    [NonSerialized]
    public static string SaveGame = string.Empty;
    [NonSerialized]
    public static string GameSaved = string.Empty;
    [NonSerialized]
    public static string Options = string.Empty;
    [NonSerialized]
    public static string Exit = string.Empty;
    [NonSerialized]
    public static string Back = string.Empty;
    [NonSerialized]
    public static string LangTe = string.Empty;
    /// <summary>
    /// English and Russian label the language choice; Start assigns them once and Update never
    /// changes them, so each language is always named in its own script whichever language is
    /// active.
    /// </summary>
    [NonSerialized]
    public static string English = string.Empty;
    [NonSerialized]
    public static string Russian = string.Empty;
    [NonSerialized]
    public static string Pause = string.Empty;
    [NonSerialized]
    public static string Continue = string.Empty;
    [NonSerialized]
    public static string Stats = string.Empty;
    [NonSerialized]
    public static string Store = string.Empty;
    [NonSerialized]
    public static string LevelT = string.Empty;
    [NonSerialized]
    public static string SensT = string.Empty;
    [NonSerialized]
    public static string Health = string.Empty;
    [NonSerialized]
    public static string Death = string.Empty;
    [NonSerialized]
    public static string ManaT = string.Empty;
    [NonSerialized]
    public static string PriceT = string.Empty;
    [NonSerialized]
    public static string Exp = string.Empty;
    [NonSerialized]
    public static string Norm = string.Empty;
    [NonSerialized]
    public static string Slow = string.Empty;
    [NonSerialized]
    public static string Fast = string.Empty;
    [NonSerialized]
    public static string OpenT = string.Empty;
    [NonSerialized]
    public static string CloseT = string.Empty;
    [NonSerialized]
    public static string LockedT = string.Empty;
    [NonSerialized]
    public static string TalkT = string.Empty;
    [NonSerialized]
    public static string TakeT = string.Empty;
    [NonSerialized]
    public static string UseT = string.Empty;
    [NonSerialized]
    public static string LookT = string.Empty;
    [NonSerialized]
    public static string CollectT = string.Empty;
    [NonSerialized]
    public static string KillT = string.Empty;
    [NonSerialized]
    public static string BuyT = string.Empty;
    [NonSerialized]
    public static string ComeBackTomorrow = string.Empty;
    [NonSerialized]
    public static string WasNotKilled = string.Empty;
    [NonSerialized]
    public static string FullHealth = string.Empty;
    [NonSerialized]
    public static string NotDone = string.Empty;
    [NonSerialized]
    public static string LevelClear = string.Empty;
    [NonSerialized]
    public static string HaveNoTime = string.Empty;
    [NonSerialized]
    public static string Yes = string.Empty;
    [NonSerialized]
    public static string No = string.Empty;
    [NonSerialized]
    public static string MilitaryBuncer = string.Empty;
    [NonSerialized]
    public static string BossFight = string.Empty;
    [NonSerialized]
    public static string Cemetery = string.Empty;
    [NonSerialized]
    public static string theBoss = string.Empty;
    [NonSerialized]
    public static string UpgradeHealth = string.Empty;
    [NonSerialized]
    public static string CansFood = string.Empty;
    [NonSerialized]
    public static string Tutorial_1 = string.Empty;
    [NonSerialized]
    public static string Day = string.Empty;
    [NonSerialized]
    public static string Taken = string.Empty;
    [NonSerialized]
    public static string Upgrades = string.Empty;
    [NonSerialized]
    public static string Item_39T = string.Empty;
    [NonSerialized]
    public static string PartsT = string.Empty;
    [NonSerialized]
    public static string SOD = string.Empty;
    [NonSerialized]
    public static string SOD_1 = string.Empty;
    [NonSerialized]
    public static string SOD_2 = string.Empty;
    [NonSerialized]
    public static string SOD_3 = string.Empty;
    [NonSerialized]
    public static string TooMany = string.Empty;
    [NonSerialized]
    public static string PostA = string.Empty;
    [NonSerialized]
    public static string NightWalk = string.Empty;
    [NonSerialized]
    public static string Upgr_1 = string.Empty;
    [NonSerialized]
    public static string Upgr_11 = string.Empty;
    [NonSerialized]
    public static string Upgr_12 = string.Empty;
    [NonSerialized]
    public static string Upgr_noten = string.Empty;
    [NonSerialized]
    public static string MoreOfThem = string.Empty;
    [NonSerialized]
    public static string YouHaveIt = string.Empty;
    [NonSerialized]
    public static string BuyFull = string.Empty;
    [NonSerialized]
    public static string BuyNo_ad = string.Empty;
    [NonSerialized]
    public static string NAStore1 = string.Empty;
    [NonSerialized]
    public static string NACon1 = string.Empty;
    [NonSerialized]
    public static string NADead1 = string.Empty;
    [NonSerialized]
    public static string MessBunc_1 = string.Empty;
    [NonSerialized]
    public static string ConS = string.Empty;
    [NonSerialized]
    public static string DungL = string.Empty;
    [NonSerialized]
    public static string MilBMsg = string.Empty;
    [NonSerialized]
    public static string MainObj = string.Empty;
    [NonSerialized]
    public static string MainObj1 = string.Empty;

    /// <summary>
    /// Only the language names are set here, because unlike everything in Update they do not depend
    /// on UMStats.Lang.
    /// </summary>
    public virtual void Start()
    {
        English = "English";
        Russian = "Русский";
    }

    /// <summary>
    /// Reassigns the whole table on every frame rather than tracking when the language changes. The
    /// values are string literals, which C# interns, so each assignment only copies a reference and
    /// allocates nothing; in return no other code has to notify this component after it changes
    /// UMStats.Lang.
    /// </summary>
    public virtual void Update()
    {
        // Lang 0 selects English. The two language checks are separate if statements; a value
        // other than 0 or 1 matches neither, so every field keeps what it held last, which is
        // string.Empty if no valid value has been seen since the program started.
        if (UMStats.Lang == 0)
        {
            NewGame = "New Game";
            StartGame = "Start Game";
            LoadGame = "Load Game";
            SaveGame = "Save Game";
            GameSaved = "Game saved";
            Options = "Options";
            Exit = "Exit";
            Back = "Back";
            LangTe = "Language";
            Pause = "Pause";
            Continue = "Continue";
            SensT = "Cursor speed";
            Stats = "Stats";
            Store = "Store";
            LevelT = "Lvl.";
            Health = "Health";
            Death = "Death";
            ManaT = "Mana";
            Exp = "Exp";
            Norm = "Normal";
            Slow = "Slow";
            Fast = "Fast";
            OpenT = "Open";
            CloseT = "Close";
            TalkT = "Talk";
            // LockedT is the text that UMMessageLine.ShowMsg(1) displays.
            LockedT = "Its locked";
            TakeT = "Take";
            UseT = "Use";
            LookT = "Look";
            CollectT = "Collect";
            KillT = "Kill";
            BuyT = "Buy";
            ComeBackTomorrow = "Come back tomorrow.";
            WasNotKilled = "You have not killed this monster.";
            FullHealth = "You have a maximum health.";
            NotDone = "I can't leave right now";
            LevelClear = "Level cleared";
            HaveNoTime = "I don't have time for that!";
            Yes = "Yes";
            No = "No";
            theBoss = "the boss";
            UpgradeHealth = "Upgrades your maximum health.";
            // CansFood and PartsT start in lower case, and their Russian versions are genitive
            // plural, the form Russian needs after numbers such as 5 or 20.
            CansFood = "cans of canned food.";
            // Tutorial_1 is the text that UMMessageLine.ShowMsg(100) displays.
            Tutorial_1 = "Move the joysticks on the screen to move your character.";
            Day = "Day";
            Upgrades = "Upgrades";
            Item_39T = "Bullets";
            PartsT = "spare parts";
            SOD = "City of the dead";
            SOD_1 = "Restless shadows";
            SOD_2 = "Industrial waste";
            SOD_3 = "Path of the Dead";
            TooMany = "Too many of them";
            PostA = "Post-apocalyptic shopping";
            NightWalk = "Night walk";
            Upgr_1 = "Use spare parts to upgrade the bunker.";
            // Upgr_noten, Upgr_11 and Upgr_12 end in a space in both languages, so text appended
            // to them stays separated; trimming that space would run the words together.
            Upgr_noten = "Not enough of ";
            Upgr_11 = "Armory. Gives more bullets. ";
            Upgr_12 = "Medical Room. Restores health. ";
            PriceT = "Price:";
            MoreOfThem = "New monsters are coming from the darkness.";
            YouHaveIt = "You already have this item";
            BuyFull = "Buy the full version of the game.";
            BuyNo_ad = "Ad free version";
            // These three blocked-destination messages share the same closing sentence in each
            // language, so a wording change to that sentence has to be made in all three strings
            // and in both blocks.
            NAStore1 = "You can't get to the store. Too many zombies roaming around.";
            NACon1 = "You can't get to the construction site. Too many zombies roaming around.";
            NADead1 = "You can't get to the dungeon. Too many zombies roaming around.";
            ConS = "Construction site";
            DungL = "Dungeon";
            MessBunc_1 = "You have noticed that nights becomes suspiciously quiet. Night missions unlocked.";
            MilBMsg = "Looks like its a military bunker. I'll check it later. (Level unlocked)";
            MilitaryBuncer = "Military Bunker";
            BossFight = "Boss fight";
            Cemetery = "Cemetery";
            // The limits of 80 zombies and 20 ghost candles are plain literals inside these texts,
            // in both languages; nothing here ties them to a game value, so changing a limit means
            // editing both strings by hand.
            MainObj = "You can't get anywhere while more than 80 zombies roam the streets.";
            MainObj1 = "Collect 20 ghost candles to summon a boss";
        }

        // Lang 1 selects Russian. This block assigns the same fields in the same order as the
        // English one, so a string added to one block needs a matching line in the other;
        // otherwise that field keeps the previous language's text after a switch.
        if (UMStats.Lang == 1)
        {
            NewGame = "Новая Игра";
            StartGame = "Начать Игру";
            LoadGame = "Загрузить";
            SaveGame = "Сохранить";
            GameSaved = "Игра сохранена";
            Options = "Опции";
            Exit = "Выход";
            Back = "Назад";
            LangTe = "Язык";
            Pause = "Пауза";
            Continue = "Продолжить";
            SensT = "Скорость курсора";
            Stats = "Характеристики";
            Store = "Магазин";
            LevelT = "Ур.";
            Health = "Здоровье";
            Death = "Смерть";
            ManaT = "Мана";
            Exp = "Опыт";
            Norm = "Норм";
            Slow = "Медленно";
            Fast = "Быстро";
            OpenT = "Открыть";
            CloseT = "Закрыть";
            TalkT = "Говорить";
            LockedT = "Тут закрыто";
            TakeT = "Взять";
            UseT = "Использовать";
            LookT = "Смотреть";
            CollectT = "Соберите";
            KillT = "Убейте";
            BuyT = "Купить";
            ComeBackTomorrow = "Приходите завтра.";
            WasNotKilled = "Вы еще не убили этого монстра.";
            FullHealth = "У вас максимум здоровья";
            NotDone = "Я не могу уйти прямо сейчас";
            LevelClear = "Уровень пройден";
            HaveNoTime = "У меня нет на это времени!";
            Yes = "Да";
            No = "Нет";
            // The Russian text is the accusative form, which fits after a verb such as the
            // imperative in KillT; a nominative form would not.
            theBoss = "босса";
            UpgradeHealth = "Улучшает максимальное здоровье.";
            CansFood = "банок с едой.";
            Tutorial_1 = "Двигайте джойстики на экране что бы двигать персонажа.";
            Day = "День";
            Upgrades = "Улучшения";
            Item_39T = "Пули";
            PartsT = "запчастей";
            SOD = "Город мертвых";
            SOD_1 = "Беспокойные тени";
            SOD_2 = "Индустриальный мусор";
            SOD_3 = "Путь мертвых";
            TooMany = "Их слишком много";
            PostA = "Постапокалиптический шоппинг";
            NightWalk = "Ночная прогулка";
            Upgr_1 = "Используйте запасные части что бы улучшить бункер.";
            Upgr_noten = "Нехватает ";
            Upgr_11 = "Оружейная. Дает больше патронов. ";
            Upgr_12 = "Медпункт. Восстанавливает здоровье. ";
            PriceT = "Цена:";
            MoreOfThem = "Новые монстры приходят из тьмы.";
            YouHaveIt = "У вас есть этот предмет";
            BuyFull = "Купите полную версию игры.";
            BuyNo_ad = "Версия без рекламы";
            NAStore1 = "Вы не можете попасть в магазин. Слишком много зомби бродит вокруг.";
            NACon1 = "Вы не можете попасть на стройку. Слишком много зомби бродит вокруг.";
            NADead1 = "Вы не можете попасть в подземелье. Слишком много зомби бродит вокруг.";
            ConS = "Стройка";
            DungL = "Подземелье";
            MessBunc_1 = "Вы заметили, что ночью становится подозрительно тихо. Ночные миссии открыты.";
            MilBMsg = "Похоже на военный бункер. Надо проверить потом. (Новая карта открыта)";
            MilitaryBuncer = "Бункер военных";
            BossFight = "Битва с боссом";
            Cemetery = "Кладбище";
            MainObj = "Вы не сможете никуда попасть пока больше 80 зомби бродит на улицах.";
            MainObj1 = "Нужно собрать 20 призрачных свечей, что бы вызвать босса";
        }
    }
}
