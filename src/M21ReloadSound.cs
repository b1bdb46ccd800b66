/*
 * Schedules reload sounds at 0.15, 1.87 and 2.8 s and the draw sound at 0.13 s, and runs the drop
 * tweens during a reload.
 */
using UnityEngine;

public class M21ReloadSound : ReloadSound {

    public M21ReloadSound()
    {
        
    }

    public void PlayAnim()
    {
        UITween.ShowTween("DropPos");
        UITween.ShowTween("DropRota");
        // Both drop tweens hide 2 s after the reload starts.
        Invoke("back", 2f);
    }

    public void Bulletback()
    {
        UITween.HideTween("AKBullet");
    }

    public void back()
    {
        UITween.HideTween("DropRota");
        UITween.HideTween("DropPos");
    }

    public override void PlayReloadSound()
    {
		PlayAnim();
        Invoke("ReloadBullet", 0.15f);
        Invoke("TorrBul", 1.87f);
        Invoke("Loaded", 2.8f);
    }




    public override void PlayDrawSound()
    {
        Invoke("InitAnim", 0.13f);
    }

}
