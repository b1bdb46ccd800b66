/*
 * Schedules reload sounds at 0.05, 1.65 and 2.03 s and the draw sound at 0.13 s; firing plays the
 * base shell and shot sounds.
 */
using UnityEngine;

public class M9ReloadSound : ReloadSound {

    public M9ReloadSound()
    {
        
    }

    public override void PlayReloadSound()
    {
        Invoke("ReloadBullet", 0.05f);
        Invoke("TorrBul", 1.65f);
        Invoke("Loaded", 2.03f);
    }



    public override void PlayDrawSound()
    {
        Invoke("InitAnim", 0.13f);
    }

    public override void PlayFireSound()
    {
        FireSound();
    }

    public override void ReloadTime(int time)
    {
        
    }

}
