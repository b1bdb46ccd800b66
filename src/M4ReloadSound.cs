/*
 * Schedules reload sounds at 0.15, 1.87 and 2.8 s after a reload starts, and the draw sound 0.13 s
 * into a draw.
 */
using UnityEngine;

public class M4ReloadSound : ReloadSound {

    public M4ReloadSound()
    {
        
    }

   public override void PlayReloadSound()
    {
        Invoke("ReloadBullet", 0.15f);
        Invoke("TorrBul", 1.87f);
        Invoke("Loaded", 2.8f);
    }




    public override void PlayDrawSound()
    {
        Invoke("InitAnim", 0.13f);
    }


}
