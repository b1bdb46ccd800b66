/*
 * Schedules reload sounds at 0.15, 1.87 and 2.8 s and starts the drop tweens 0.5 s in. When
 * firing, it delays the shell and shot sounds by 0.01 s.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class M40A3ReloadSound : ReloadSound {

    public M40A3ReloadSound()
    {
        
    }

    public void PlayAnim()
    {
        UITween.ShowTween("DropPos");
        UITween.ShowTween("DropRota");
        // Counted from PlayAnim, so the tweens hide 3.5 s after the reload starts.
        Invoke("back", 3f);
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
        Invoke("PlayAnim", 0.5f);
        Invoke("ReloadBullet", 0.15f);
        Invoke("TorrBul", 1.87f);
        Invoke("Loaded", 2.8f);
    }




    public override void PlayDrawSound()
    {
        Invoke("InitAnim", 0.13f);
    }

    public override void FireSound()
    {
        // The base PlayFireSound calls FireSound, so firing goes through this delay.
        Invoke("WaitFire", 0.01f);
    }

    public void WaitFire()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound(BulletDropSoundName);
        DarkTonic.MasterAudio.MasterAudio.PlaySound(FireSoundName);
    }
}
