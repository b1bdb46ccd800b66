/*
 * Runs the held gun. Start reads the magazine size and aim id from the selected gun's data and
 * plays the draw. FireDown starts the Fire coroutine, which shoots once every Interval seconds
 * until FireUp clears isFire or the magazine is empty. Reloading refills the magazine after
 * ReloadTime, and Update starts it on the R key or when the gun is empty and no animation is
 * playing. RotationScript, further down, turns an object on each physics step except while the
 * game is loading.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the held gun: draw, burst fire and reload. The drawWeapon, reloading and isFireLoop
/// flags keep these from overlapping.
/// </summary>
public class ShootTest : MonoBehaviour
{
    public bool isAim;
    public int bulletball = 10; 
    /// <summary>
    /// Magazine size captured in Start. A reload restores this value, and MaxBulletNum is only
    /// checked for being above zero.
    /// </summary>
    private int Defaultbulletball = 10;
    public int MaxBulletNum = 100;
    public float Interval = 0.1f;
    
    public Transform FireEffPos;
    public TargetDistance FireEffPos2;
    public List<int> bulletcolors = new List<int>();
    public float normalspped = 1f;
    public float speedSize = 4f;
    public float ReloadTime;
    public int Effindex;
    public int AimId;

    public float EffSize = 1f;
    string drawAnim = "draw";
    string fireLeftAnim = "fire";
    string reloadAnim = "reload";
    /// <summary>
    /// Playback speed given to each fire animation state: normalspped for the first and last shot,
    /// speedSize for the shots in between.
    /// </summary>
    float speed = 1f;
    public Effectunit FireEff;
    private int ShootCount;
    public Animation anim;
    private bool drawWeapon;
    private bool reloading;
    private bool isFireLoop;
    public ReloadSound reloadsound;
    private bool isFire;
    /// <summary>
    /// Last queued fire state, kept so that FireUp can reset its speed on release.
    /// </summary>
    AnimationState shootstate;
    void Start()
    {
        if (anim == null)
        {
            anim = GetComponentInChildren<Animation>();
        }
        if (reloadsound == null)
        {
            reloadsound = GetComponentInChildren<ReloadSound>();
        }
        // Both values come from the gun entry indexed by the saved UseGun.
        bulletball = GetAllData.Guns[GameManager.Instance.gameData.UseGun].BulletCount;
        AimId= GetAllData.Guns[GameManager.Instance.gameData.UseGun].AimID;
        Defaultbulletball = bulletball;
        if (FireEffPos == null)
        {
            // Falls back to a scene object named after this object with "EffPos" appended.
            FireEffPos = GameObject.Find(gameObject.name+ "EffPos").transform;
        }
        FireEffPos2 = GameObject.Find("BulletTargetPos").GetComponent<TargetDistance>();
        StartCoroutine(DrawWeapon());
    }

    // Update is called once per frame
    void Update()
    {
        // The empty-magazine reload waits until no animation is playing, so the last fire
        // animation finishes first.
        if (Input.GetKeyDown(KeyCode.R)|| (bulletball <= 0&&!anim.isPlaying))
        {
            if(!reloading && !drawWeapon)
            {
                StartCoroutine(Reloading());
            }
          
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            if (!reloading)
            {
                StartCoroutine(DrawWeapon());
            }
        }        
    }

    public void FireDown()
    {
        // isFireLoop stays true while a Fire loop runs, so pressing again cannot start a second
        // loop.
        if (bulletball <= 0||isFireLoop||reloading )
        {
            return;
        }
        // During the 0.6 s draw, drawWeapon is true and the press does nothing.
        if (!reloading && !drawWeapon)
        {
            speed = normalspped;
            ShootCount = 0;
            isFire = true;
            StartCoroutine(Fire());
        }
    }
    public void FireUp()
    {
        if (isFire)
        {
            speed = normalspped;
            if (shootstate != null)
            {
                shootstate.speed = speed;
                shootstate = null;
            }
            isFire = false;
            ShootCount = 0;
        }       
    }
    IEnumerator Fire()
    {
        isFireLoop = true;
        while (isFire) 
        {
            // The check runs before each shot, so an empty magazine ends the loop on the pass
            // after the last shot.
            if (bulletball<=0)
            {
                isFireLoop = false;
                FireUp();
                break;
            }
                ShootCount++;
            // Example with normalspped 1 and speedSize 4: shot 1 plays at 1, later shots play at
            // 4, and the shot made while bulletball is 1 plays at 1 again.
            if (bulletball == 1||!isFire)
            {
                speed = normalspped;
            }
            else if (ShootCount > 1)
            {
                speed = speedSize;
            }
            ShootBullet();
            yield return new WaitForSeconds(Interval);
        }
        isFireLoop = false;
    }
    public void ShootBullet()
    {
        bulletball--;
        reloadsound.PlayFireSound();
        UIManager.Instance.Bulletnum.text = bulletball.ToString();
        int id = UnityEngine.Random.Range(0, bulletcolors.Count);
        EffManager.instance.MoveActivateEffect(bulletcolors[id], FireEffPos);
        Effectunit fire = EffManager.instance.MoveActivateEffect(Effindex, FireEffPos);
        // The muzzle effect is parented to FireEffPos so that it follows the gun while it plays.
        fire.transform.parent = FireEffPos;
        
        // PlayNow restarts the fire clip on every shot, with a 0.08 s crossfade.
        shootstate =  anim.CrossFadeQueued(fireLeftAnim,0.08f, QueueMode.PlayNow);
        shootstate.speed = speed;
    }
    public void CreateTargetEff()
    {
        if (!GameManager.Instance.gameData.isBlood)
        {
            EffManager.instance.MoveActivateEffect(3, FireEffPos2.transform);
            return;
        }
        // Random.Range with ints excludes the maximum, so index is 0 or 1.
        int index =Random.Range(0,2);
        Instantiate(GunModManager.instance.Bloods[index], FireEffPos2.transform.position, Quaternion.identity);
        
    }
    IEnumerator DrawWeapon()
    {
        if (!drawWeapon)
        {
            reloadsound.PlayDrawSound();
            anim.Play(drawAnim);
            drawWeapon = true;
            // For this 0.6 s, FireDown and the Update reload are blocked.
            yield return new WaitForSeconds(0.6f);
            drawWeapon = false;
        }
    }
    public void ReloadButton()
    {
         // Unlike Update, this does not check drawWeapon. Reloading itself still ignores the call
         // while a reload is running.
         StartCoroutine(Reloading());
    }
    IEnumerator Reloading()
    {
        // When aiming, ClickStartAim is called before the reload starts.
        if (ButtonManager.Instance.isAim) 
        {
            ButtonManager.Instance.ClickStartAim();
        }
        if (!reloading && MaxBulletNum > 0)
        {
            // Clearing isFire makes a running Fire loop exit at its next check.
            FireUp();
            anim.Play(reloadAnim);
            reloading = true;
            // The UI reload indicator stays up 0.6 s longer than the reload itself.
            UIManager.Instance.ReloadAnim.showTime = ReloadTime + 0.6f;
            UIManager.Instance.ReloadAnim.Show();
            reloadsound.PlayReloadSound();
            yield return new WaitForSeconds(ReloadTime);
            bulletball = Defaultbulletball;
            UIManager.Instance.Bulletnum.text=bulletball.ToString();
            reloading = false;
        }
    }
}

public class RotationScript : MonoBehaviour
{
    public bool isRotation;
    /// <summary>
    /// Rotation in degrees applied on each FixedUpdate. With a 0.02 s fixed step, the default 0.2
    /// about Y gives 10 degrees per second.
    /// </summary>
    public Vector3 direction = new Vector3(0f,0.2f,0f);//围绕这个轴进行旋转
    private void FixedUpdate()
    {
        if (isRotation&&GameMain.Instance.gamestate!=GameState.Loading)
        {
            transform.Rotate(direction);
        }
    }
}
