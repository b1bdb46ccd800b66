/*
 * Plays the rifle's reload and draw sounds on delays, and runs the drop and bullet tweens during a
 * reload.
 */
using UnityEngine;

public class Ak47ReloadSound : ReloadSound {

    public Ak47ReloadSound()
    {
        
    }

    public void PlayAnim()
    {
        UITween.ShowTween("DropPos");
        UITween.ShowTween("DropRota");
        // Invoke looks methods up by name, so renaming these stops them without a compile error.
        // The bullet tween shows at 0.5 s and hides at 1.7 s, and the drop tweens hide at 2 s.
        Invoke("BulletDrop2", 0.5f);
        Invoke("Bulletback", 1.7f);
        Invoke("back", 2f);
    }

    public void BulletDrop2()
    {
        UITween.ShowTween("AKBullet");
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
        Invoke("ReloadBullet", 0.45f);
        Invoke("TorrBul", 1.65f);
    }

    public override void PlayDrawSound()
    {
        Invoke("InitAnim", 0.43f);
    }

}
