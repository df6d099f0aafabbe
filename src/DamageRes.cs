/*
 * Subtracts each damage amount from the shared UMHar.PlayerHP value.
 */
using UnityEngine;
using System;

[Serializable]
public class DamageRes : MonoBehaviour {
	 public virtual void TakeDamage (int Dam)
    {
    UMHar.PlayerHP -= Dam;

    }
}
