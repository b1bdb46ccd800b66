/*
 * Base for per-weapon sound timelines. Each method plays one named sound through MasterAudio, and
 * subclasses override PlayReloadSound and PlayDrawSound to schedule these methods by name with
 * Invoke. The sound names are public fields, so each weapon's Inspector values choose its clips.
 */
using UnityEngine;

public class ReloadSound : MonoBehaviour {

    protected int retime = 0;
    public string ReloadSoundName="手枪换弹夹音效";
    public string TorrBulSoundName="托弹夹";
    public string TorrBulSoundName2="托弹夹";
    public string LoadedSoundName="手枪上膛（初始动画）";
    public string BulletDropSoundName="蛋壳掉落声音";
    public string FireSoundName="手枪单发开枪音效";
    public string DrawSoundname = "初始动画声音";

    /// <summary>
    /// 换弹过程需要的时间 
    /// 当使用时会根据武器状态进行赋值
    /// </summary>
    /// <param name="time"></param>
    public virtual void ReloadTime(int time)
    {

    }



	/// <summary>
	/// 播放换弹音效
	/// </summary>
	public virtual  void PlayReloadSound(){
		
	}

    public virtual void PlayDrawSound()
    {
        
    }


    public virtual void PlayFireSound()
    {
        // Goes through the virtual FireSound, so a subclass that overrides FireSound changes
        // firing without overriding this method.
        FireSound();
    }

    /// <summary>
    /// 换弹结束
    /// </summary>
    public void ReloadEnd()
    {
        // Logs retime and resets it to 0 for the next reload.
        UnityEngine.Debug.Log("耗时:" + retime);
        retime = 0;
    }
	
	/// <summary>
	/// 初始化动作
	/// </summary>
	public void InitAnim()
	{
        // Plays the draw sound, not a loaded sound; several subclasses schedule it as their draw
        // step.
        DarkTonic.MasterAudio.MasterAudio.PlaySound(DrawSoundname);

    }
	
	public virtual void FireSound()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound(BulletDropSoundName);
        DarkTonic.MasterAudio.MasterAudio.PlaySound(FireSoundName);
    }
	
    /// <summary>
    /// 换弹动作
    /// </summary>
    public void ReloadBullet()
    {
		
        DarkTonic.MasterAudio.MasterAudio.PlaySound(ReloadSoundName);
	}
	
	public void TorrBul()
	{
        DarkTonic.MasterAudio.MasterAudio.PlaySound(TorrBulSoundName);
	}
	
	public void TorrBul2()
	{
        DarkTonic.MasterAudio.MasterAudio.PlaySound(TorrBulSoundName2);
	}
	
	public void Loaded()
	{
        DarkTonic.MasterAudio.MasterAudio.PlaySound(LoadedSoundName);
    }

    public void BulletDrop()
    {
		
        DarkTonic.MasterAudio.MasterAudio.PlaySound(BulletDropSoundName);
    }
}
