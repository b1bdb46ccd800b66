/*
 * Schedules reload sounds at 0.16, 0.87 and 2.5 s, and the draw sound 0.13 s into a draw.
 */
using UnityEngine;

public class G36ReloadSound : ReloadSound {

    public override void PlayReloadSound()
    {

        		Invoke("ReloadBullet",0.16f);
		Invoke("TorrBul",0.87f);
		Invoke("InitAnim",2.5f);
    }

    public override void PlayDrawSound()
    {
        		Invoke("InitAnim",0.13f);
    }
}
