/*
 * Keeps fifteen scene names that can be loaded by number from anywhere. Each Multilevel copies its
 * inspector names into the static fields in Start. The static LoadLevel then picks the name for a
 * number from 1 to 15 and passes it to Application.LoadLevel. Because the fields are static, the
 * names persist after a scene change until another Multilevel runs Start and overwrites all
 * fifteen, blank ones included.
 */
using UnityEngine;


public class Multilevel : MonoBehaviour {
/// <summary>
/// Static copies read by LoadLevel; only Start below sets them.
/// </summary>
public static string Level_1_name = string.Empty;
public static string Level_2_name = string.Empty;
public static string Level_3_name = string.Empty;
public static string Level_4_name = string.Empty;
public static string Level_5_name = string.Empty;
public static string Level_6_name = string.Empty;
public static string Level_7_name = string.Empty;
public static string Level_8_name = string.Empty;
public static string Level_9_name = string.Empty;
public static string Level_10_name = string.Empty;
public static string Level_11_name = string.Empty;
public static string Level_12_name = string.Empty;
public static string Level_13_name = string.Empty;
public static string Level_14_name = string.Empty;
public static string Level_15_name = string.Empty;
/// <summary>
/// Inspector values; they reach LoadLevel only after this object's Start has run.
/// </summary>
public string Level_1name = string.Empty;
public string Level_2name = string.Empty;
public string Level_3name = string.Empty;
public string Level_4name = string.Empty;
public string Level_5name = string.Empty;
public string Level_6name = string.Empty;
public string Level_7name = string.Empty;
public string Level_8name = string.Empty;
public string Level_9name = string.Empty;
public string Level_10name = string.Empty;
public string Level_11name = string.Empty;
public string Level_12name = string.Empty;
public string Level_13name = string.Empty;
public string Level_14name = string.Empty;
public string Level_15name = string.Empty;
public void  Start (){
Level_1_name = Level_1name;
Level_2_name = Level_2name;
Level_3_name = Level_3name;
Level_4_name = Level_4name;
Level_5_name = Level_5name;
Level_6_name = Level_6name;
Level_7_name = Level_7name;
Level_8_name = Level_8name;
Level_9_name = Level_9name;
Level_10_name = Level_10name;
Level_11_name = Level_11name;
Level_12_name = Level_12name;
Level_13_name = Level_13name;
Level_14_name = Level_14name;
Level_15_name = Level_15name;
}
/// <summary>
/// A number outside 1 to 15 matches no branch and loads nothing. For example, LoadLevel(3) loads
/// the scene named in Level_3_name.
/// </summary>
public static void  LoadLevel ( int LevelN  ){
if (LevelN == 1) { UnityEngine.Application.LoadLevel(Level_1_name); };
if (LevelN == 2) { UnityEngine.Application.LoadLevel(Level_2_name); };
if (LevelN == 3) { UnityEngine.Application.LoadLevel(Level_3_name); };
if (LevelN == 4) { UnityEngine.Application.LoadLevel(Level_4_name); };
if (LevelN == 5) { UnityEngine.Application.LoadLevel(Level_5_name); };
if (LevelN == 6) { UnityEngine.Application.LoadLevel(Level_6_name); };
if (LevelN == 7) { UnityEngine.Application.LoadLevel(Level_7_name); };
if (LevelN == 8) { UnityEngine.Application.LoadLevel(Level_8_name); };
if (LevelN == 9) { UnityEngine.Application.LoadLevel(Level_9_name); };
if (LevelN == 10) { UnityEngine.Application.LoadLevel(Level_10_name); };
if (LevelN == 11) { UnityEngine.Application.LoadLevel(Level_11_name); };
if (LevelN == 12) { UnityEngine.Application.LoadLevel(Level_12_name); };
if (LevelN == 13) { UnityEngine.Application.LoadLevel(Level_13_name); };
if (LevelN == 14) { UnityEngine.Application.LoadLevel(Level_14_name); };
if (LevelN == 15) { UnityEngine.Application.LoadLevel(Level_15_name); }
}
}
