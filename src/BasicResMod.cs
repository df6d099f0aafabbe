using UnityEngine;
using System;

[Serializable]
public class BasicResMod : MonoBehaviour
{
	// The wave's monster cap; EventHandler.Start sets it to the wave's target total.
	[NonSerialized]
	public static int MaxMonsters;
}
