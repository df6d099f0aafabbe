/*
 * Shows up to three star objects for the score of the current level and wave. Start hides all
 * three. While Stat.MenState is 100, Update compares CoinsHandler.CurScore against three
 * thresholds chosen by EventHandler.LevelAndWave and enables each star whose threshold is beaten.
 * Update only ever enables stars, so a star stays lit once earned, and the check repeats every
 * frame, so a score that rises during that state lights more stars. Only levels 1 to 3 with waves
 * 1 to 5 have thresholds; any other pair lights no stars.
 */
using UnityEngine;

[System.Serializable]
public class EndLevelStars : MonoBehaviour
{
    /// <summary>
    /// Index 0 has the lowest threshold and index 2 the highest. All three must be assigned before
    /// Start runs, since Start and Update use each index without checking.
    /// </summary>
    public GameObject[] Stars;

    public EndLevelStars()
    {
        // Three slots, matching indices 0 to 2 used below.
        this.Stars = new GameObject[3];
    }

    public virtual void Start()
    {
        // Hiding happens once here; nothing in Update turns a star off again.
        this.Stars[0].SetActive(false);
        this.Stars[1].SetActive(false);
        this.Stars[2].SetActive(false);
    }

    public virtual void Update()
    {
        // The scoring below runs only while MenState equals 100.
        if (Stat.MenState == 100)
        {
            // Every comparison is strictly greater than. In level 1 wave 1, a score of 11 lights
            // one star, 16 lights two and 21 lights three, while exactly 20 still gives two.
            if (EventHandler.LevelAndWave.x == 1 && EventHandler.LevelAndWave.y == 1)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 15) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 20) this.Stars[2].SetActive(true);
            }

            // Each block tests its own level and wave pair, so at most one block applies on a
            // given frame.
            if (EventHandler.LevelAndWave.x == 1 && EventHandler.LevelAndWave.y == 2)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 30) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 40) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 1 && EventHandler.LevelAndWave.y == 3)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 30) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 45) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 1 && EventHandler.LevelAndWave.y == 4)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 30) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 40) this.Stars[2].SetActive(true);
            }

            // Level 1 wave 5 needs more than 50 for two stars and more than 80 for three; a score
            // of 60 lights two.
            if (EventHandler.LevelAndWave.x == 1 && EventHandler.LevelAndWave.y == 5)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 50) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 80) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 2 && EventHandler.LevelAndWave.y == 1)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 40) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 60) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 2 && EventHandler.LevelAndWave.y == 2)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 30) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 40) this.Stars[2].SetActive(true);
            }

            // This is the one wave whose first star needs more than 30 rather than more than 10,
            // so a score of 25 here earns no star.
            if (EventHandler.LevelAndWave.x == 2 && EventHandler.LevelAndWave.y == 3)
            {
                if (CoinsHandler.CurScore > 30) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 70) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 85) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 2 && EventHandler.LevelAndWave.y == 4)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 30) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 50) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 2 && EventHandler.LevelAndWave.y == 5)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 50) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 80) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 3 && EventHandler.LevelAndWave.y == 1)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 25) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 45) this.Stars[2].SetActive(true);
            }

            // A score of 54 lights only two stars here, because the third needs more than 54.
            if (EventHandler.LevelAndWave.x == 3 && EventHandler.LevelAndWave.y == 2)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 40) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 54) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 3 && EventHandler.LevelAndWave.y == 3)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 35) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 50) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 3 && EventHandler.LevelAndWave.y == 4)
            {
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 45) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 60) this.Stars[2].SetActive(true);
            }

            if (EventHandler.LevelAndWave.x == 3 && EventHandler.LevelAndWave.y == 5)
            {
                // Waves 5 of every level share the 10/50/80 thresholds.
                if (CoinsHandler.CurScore > 10) this.Stars[0].SetActive(true);
                if (CoinsHandler.CurScore > 50) this.Stars[1].SetActive(true);
                if (CoinsHandler.CurScore > 80) this.Stars[2].SetActive(true);
            }
        }
    }
}
