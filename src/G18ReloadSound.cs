/*
 * Schedules reload sounds at 0.06, 2.03 and 2.5 s, and the loaded sound 0.45 s into a draw.
 */
using UnityEngine;

public class G18ReloadSound : ReloadSound {

    public override void PlayReloadSound()
    {
        Invoke("ReloadBullet", 0.06f);		
		Invoke("TorrBul", 2.03f);
		Invoke("InitAnim", 2.5f);
    }

    public override void PlayDrawSound()
    {
        Invoke("Loaded",0.45f);
    }
}
