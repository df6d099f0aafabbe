/*
 * Hides a roof's first child mesh while the player is within 20 units and shows it otherwise.
 * Until an object tagged Player is found, it searches once every 10 frames.
 */
using UnityEngine;

[System.Serializable]
public class HidingRoof : MonoBehaviour
{
    private GameObject ThisRoof;
    private Transform ThisRoofT;
    private GameObject Player;
    private Transform PlayerT;
    /// <summary>
    /// Starts at 20, which is not above 20, so the mesh stays hidden until a player is found and
    /// measured.
    /// </summary>
    private int Dist;
    private int Timer;

    private MeshRenderer MeshRe;

    public HidingRoof()
    {
        this.Dist = 20;
        this.Timer = 10;
    }

    public virtual void Start()
    {
        this.ThisRoof = this.gameObject;
        this.ThisRoofT = this.ThisRoof.transform;
        // The roof needs a child at index 0 carrying a MeshRenderer.
        this.MeshRe = (MeshRenderer)this.ThisRoofT.GetChild(0).GetComponent(
            typeof(MeshRenderer)
        );
    }

    public virtual void Update()
    {
        if (this.Player == null)
            if (this.Timer != 0) this.Timer -= 1;
            else
            {
                this.Timer = 10;
                this.Player = GameObject.FindWithTag("Player");
                if (this.Player != null) this.PlayerT = this.Player.transform;
            }
        else this.Dist = (int)Vector3.Distance(this.PlayerT.position, this.ThisRoofT.position);
        if (this.Dist > 20) this.MeshRe.enabled = true;
        else this.MeshRe.enabled = false;
    }
}
