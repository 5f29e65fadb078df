/*
 * Swaps the rice cooker sprite across four stages based on a remaining-time value up to 600,
 * changing the sprite only when the stage differs.
 */
using UnityEngine;

public class RiceCookerScr : MonoBehaviour {
    /// <summary>
    /// The stage currently shown; it starts at 0, so the first call always assigns a sprite.
    /// </summary>
    private int nowLevel;
    private const int MAXTIME = 600;
    public Sprite[] riceCookers = new Sprite[4];


    public void ChangeRiceCooker(int time)
    {
        // Bands of 150: 0–149 → sprite 3, 150–299 → 2, 300–449 → 1, 450–600 → 0; values outside
        // 0–600 also show sprite 0. For example, time 320 gives sprite 1.
        if(time >=0 && time < 150)
        {
            if (nowLevel == 4)
                return;

            nowLevel = 4;
            SpriteRenderer target = this.gameObject.GetComponent<SpriteRenderer>();
            target.sprite = riceCookers[3];
        }
        else if (time >= 150 && time < 300)
        {
            if (nowLevel == 3)
                return;

            nowLevel = 3;
            SpriteRenderer target = this.gameObject.GetComponent<SpriteRenderer>();
            target.sprite = riceCookers[2];
        }
        else if (time >= 300 && time < 450)
        {
            if (nowLevel == 2)
                return;

            nowLevel = 2;
            SpriteRenderer target = this.gameObject.GetComponent<SpriteRenderer>();
            target.sprite = riceCookers[1];
        }
        else if (time >= 450 && time <= MAXTIME)
        {
            if (nowLevel == 1)
                return;

            nowLevel = 1;
            SpriteRenderer target = this.gameObject.GetComponent<SpriteRenderer>();
            target.sprite = riceCookers[0];
        }
        else
        {
            if (nowLevel == 1)
                return;

            nowLevel = 1;
            SpriteRenderer target = this.gameObject.GetComponent<SpriteRenderer>();
            target.sprite = riceCookers[0];
        }
    }
}
