/*
 * Plays GameMainScene frame by frame through the StandIn host and checks the gun and its effects.
 * It covers drawing, single shots and bursts, reloading, aiming with iron sights or a scope, and
 * the target-distance slider. It also checks the pooled bullets, muzzle effects, splashes and
 * blood that EffManager hands out and takes back. GetAllData.GameData[0].UseGun picks the gun
 * before the scene loads, and Host.Run advances round(seconds / 0.02) frames of 0.02 s each.
 * Sounds are checked by counting how often their names appear in the captured output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : SceneTest
{
    /// <summary>
    /// Clip names that are counted in the output; they hold no regex metacharacters, so Count
    /// matches them literally.
    /// </summary>
    const string FireSound = "手枪单发开枪音效", ReloadSound = "手枪换弹夹音效", DrawSound = "初始动画声音";

    static ShootTest Gun => GameManager.Instance.shootcontrol;
    static List<OBJManager<Effectunit>> Pools => EffManager.instance.allEffects;
    /// <summary>
    /// The units a pool has currently handed out; the checks rely on recovered units leaving this
    /// list.
    /// </summary>
    static List<Effectunit> InUse(int pool) => Pools[pool].UsePrefab._UsePrefabs;
    /// <summary>
    /// Blood may come from either of two prefabs, so both clone names are tried.
    /// </summary>
    static GameObject Blood() => GameObject.Find("Blood0(Clone)") ?? GameObject.Find("Blood1(Clone)");
    int Count(string text) => Regex.Matches(Output.ToString(), text).Count;

    [Fact]
    public void DrawTakesTheGunsDataAndRefusesFireAndReloadFor06Seconds()
    {
        // Gun 9's data gives 5 bullets and aim id 2 once the scene has loaded.
        GetAllData.GameData[0].UseGun = 9;
        Load("GameMainScene", 0.1f);
        Assert.Equal(5, Gun.bulletball);
        Assert.Equal(2, Gun.AimId);
        Host.Run(0.4f);
        Gun.FireDown();
        // Both the fire press and the R press fall inside the 0.6 s draw, so the count stays 5 and
        // no reload sound plays.
        Host.Press(KeyCode.R);
        Host.Run(0.2f);
        Assert.Equal(5, Gun.bulletball);
        Assert.Equal(0, Count(ReloadSound));
        Assert.Equal(1, Count(DrawSound));

        Gun.FireDown();
        Gun.FireUp();
        Assert.Equal(4, Gun.bulletball);
        // The bullet count drops at once on FireDown and FireUp, but the fire sound shows in the
        // output only after the next frame runs.
        Assert.Equal(0, Count(FireSound));
        Host.Frame();
        Assert.Equal(1, Count(FireSound));

        Host.Run(0.1f);
        // Alpha1 starts a fresh draw, which refuses the fire press again and plays the draw sound
        // a second time.
        Host.Press(KeyCode.Alpha1);
        Gun.FireDown();
        Host.Run(0.3f);
        Assert.Equal(4, Gun.bulletball);
        Assert.Equal(2, Count(DrawSound));
    }

    [Fact]
    public void FireButtonBurstsAtIntervalWithSoundsAndPooledEffects()
    {
        Load("GameMainScene");
        Command("press FireButton");
        // 19 frames of holding the button give five shots, leaving 10; the same count then shows
        // in the Bulletnum text.
        Host.Run(0.38f);
        Command("release FireButton");
        Assert.Equal(10, Gun.bulletball);
        Assert.Equal("10", Obj("Bulletnum").GetComponent<Text>().text);
        Assert.Equal(5, Count(FireSound));
        // Pools 5 to 8 hold the bullets; the five shots must be spread over them with five units
        // in use in total.
        Assert.Equal(5, Enumerable.Range(5, 4).Sum(i => InUse(i).Count));
        Assert.Equal(5, InUse(Gun.Effindex).Count);
        // Each muzzle effect stays active and parented at FireEffPos.
        Assert.All(InUse(Gun.Effindex), m => Assert.True(m.gameObject.activeSelf && m.transform.parent == Gun.FireEffPos));
        // After the release, 15 more frames must fire nothing.
        Host.Run(0.3f);
        Assert.Equal(10, Gun.bulletball);
    }

    [Fact]
    public void BurstPlaysFirstShotAndLastBulletAtNormalSpeedTheRestFast()
    {
        Load("GameMainScene");
        Gun.bulletball = 3;
        Gun.FireDown();
        // Four frames into a three-round burst the first shot's animation is still playing; one
        // frame later two rounds have gone.
        Host.Run(0.08f);
        Assert.True(Gun.anim.isPlaying);
        Host.Run(0.02f);
        Assert.Equal(1, Gun.bulletball);
        Host.Run(0.08f);
        Assert.False(Gun.anim.isPlaying);
        Host.Run(0.02f);
        Assert.Equal(0, Gun.bulletball);
        // The last round goes within the next five frames, and the empty gun still plays no reload
        // sound in the following 0.2 s.
        Host.Run(0.2f);
        Assert.Equal(0, Count(ReloadSound));
    }

    [Fact]
    public void BulletFliesToTargetThenLeavesBloodAndAColouredSplash()
    {
        Load("GameMainScene");
        Gun.FireDown();
        Gun.FireUp();
        var bullet = (BulletEff)Enumerable.Range(5, 4).SelectMany(InUse).Single();
        Vector3 target = GameManager.Instance.BulletTarget.transform.position;
        float start = Vector3.Distance(bullet.transform.position, target);
        // Ten frames bring the bullet 8 units closer to the target, i.e. 0.8 units per frame or 40
        // per second, with 0.1 of slack.
        Host.Run(0.2f);
        Assert.InRange(Vector3.Distance(bullet.transform.position, target), start - 8.1f, start - 7.9f);

        // Within 0.8 s of firing the bullet is inactive, back at the staging position and out of
        // its pool's in-use list, and the impact has left blood, its sound and one splash.
        Host.Run(0.6f);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.True(bullet.transform.position == GameManager.Instance.BGpreparePos.position);
        Assert.DoesNotContain(bullet, InUse(bullet.typenum));
        Assert.NotNull(Blood());
        Assert.Contains("液体彩蛋爆炸声", Output.ToString());
        Color color = Assert.Single(InUse(2)).GetComponent<SpriteRenderer>().color;
        // The bulletcolor value indexes blue, green, red, yellow; only RGB is compared because the
        // splash fades through its alpha.
        Color expected = new[] { Color.blue, Color.green, Color.red, Color.yellow }[(int)bullet.bulletcolor];
        Assert.Equal((expected.r, expected.g, expected.b), (color.r, color.g, color.b));
        Host.Run(0.5f);
        Assert.Empty(InUse(2));
    }

    [Fact]
    public void BloodOffUsesEffects10And3AndBloodOnTheTargetGetsBlood()
    {
        Load("GameMainScene");
        // With blood off, the target effect from pool 3 lands at the target position, and the hit
        // uses pool 10 and its own sound instead of a splash or blood.
        GameManager.Instance.gameData.isBlood = false;
        Vector3 targetPos = Obj("BulletTargetPos").transform.position;
        Gun.FireDown();
        Gun.FireUp();
        Gun.CreateTargetEff();
        Assert.True(Assert.Single(InUse(3)).transform.position == targetPos);
        Host.Run(1f);
        Assert.Single(InUse(10));
        Assert.Empty(InUse(2));
        Assert.Null(Blood());
        Assert.Contains("关特效的音效", Output.ToString());

        // Turning blood back on makes CreateTargetEff place blood at the target, still with
        // exactly one pool-3 unit in use.
        GameManager.Instance.gameData.isBlood = true;
        Gun.CreateTargetEff();
        Assert.True(Blood().transform.position == targetPos);
        Assert.Single(InUse(3));
    }

    [Fact]
    public void BulletThatNeverArrivesIsRecoveredAfterItsLifetime()
    {
        Load("GameMainScene");
        // A target 1000 units to the side is never reached, so only the bullet's lifetime can
        // recover it.
        GameManager.Instance.BulletTarget.transform.position = new Vector3(1000, 0, 30);
        Gun.FireDown();
        Gun.FireUp();
        var bullet = Enumerable.Range(5, 4).SelectMany(InUse).Single();
        // Still active after 90 frames (1.8 s) and recovered by 130 frames (2.6 s), so the
        // lifetime falls between the two.
        Host.Run(1.8f);
        Assert.True(bullet.gameObject.activeSelf);
        Host.Run(0.8f);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.DoesNotContain(bullet, InUse(bullet.typenum));
    }

    [Fact]
    public void SplashFadesAtSpeedPerSecondThenIsRecovered()
    {
        Load("GameMainScene");
        Effectunit splash = EffManager.instance.MoveActivateEffect(2, Vector3.zero, Quaternion.identity);
        splash.SetColor(BulletColor.Green);
        var sprite = splash.GetComponent<SpriteRenderer>();
        // For 8 frames (0.16 s) the green splash stays fully opaque.
        Host.Run(0.16f);
        Assert.True(splash.gameObject.activeSelf);
        Assert.Equal((0f, 1f, 0f, 1f), (sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a));
        // After 3 more frames the alpha has started to drop but is not yet near zero, and the
        // splash is still active and in use.
        Host.Run(0.06f);
        Assert.InRange(sprite.color.a, 0.11f, 0.99f);
        Assert.True(splash.gameObject.activeSelf);
        Assert.Contains(splash, InUse(2));
        // Ten more frames end the fade; the splash is recovered to the staging position.
        Host.Run(0.2f);
        Assert.False(splash.gameObject.activeSelf);
        Assert.DoesNotContain(splash, InUse(2));
        Assert.True(splash.transform.position == GameManager.Instance.BGpreparePos.position);
    }

    [Fact]
    public void PoolsGrowWhenOneOrNoneIsFreeAndRecoverToTheStagingPosition()
    {
        Load("GameMainScene");
        EffManager effects = EffManager.instance;
        Vector3 staging = GameManager.Instance.BGpreparePos.position;
        // The scene builds 11 effect pools, each pre-filled with 3 inactive units waiting at the
        // staging position.
        Assert.Equal(11, Pools.Count);
        Assert.All(Pools, p => Assert.Equal(3, p.allPrefab._PrefabBase.Count));
        Assert.All(Pools[3].allPrefab._PrefabBase, u => Assert.True(!u.activeSelf && u.transform.position == staging));

        var pool = Pools[3];
        var a = effects.MoveActivateEffect(3, new Vector3(1, 2, 3), Quaternion.identity);
        var b = effects.MoveActivateEffect(3, Vector3.zero, Quaternion.identity);
        Assert.True(a.gameObject.activeSelf && a.transform.position == new Vector3(1, 2, 3));
        Assert.Equal(3, pool.allPrefab._PrefabBase.Count);
        // After two of the three units are handed out only one is free, so the third request grows
        // the pool to 4 and leaves one free unit.
        var c = effects.MoveActivateEffect(3, Vector3.zero, Quaternion.identity);
        Assert.Equal(4, pool.allPrefab._PrefabBase.Count);
        Assert.Single(pool.allPrefab._Prefabs);
        Assert.Equal(3, new[] { a, b, c }.Distinct().Count());

        // Recovering one unit removes it from the in-use list and keeps b and c in their original
        // order.
        effects.RecoverEffect(a);
        Assert.True(!a.gameObject.activeSelf && a.transform.position == staging);
        Assert.Equal(new[] { b, c }, InUse(3));
        effects.StartCoroutine(effects.RecyeleEffect());
        Assert.Empty(InUse(3));
        Assert.Equal(4, pool.allPrefab._Prefabs.Distinct().Count());
        Assert.All(new[] { b, c }, u => Assert.True(!u.gameObject.activeSelf && u.transform.position == staging));

        // A pool built with zero initial units must still return a unit when asked, creating it
        // then.
        var empty = new OBJManager<Effectunit>();
        empty.InitPrefabAttribute(effects.transform, effects.EffectBase[3], 0, 3);
        empty.LoadPrefab(3);
        Assert.NotNull(empty.MoveActivatePrefab(3, Vector3.zero, Quaternion.identity));
        Assert.Single(empty.allPrefab._PrefabBase);
        empty.MoveActivatePrefab(3, Vector3.zero, Quaternion.identity);
        empty.ClearPrefab();
        Assert.Empty(empty.UsePrefab._UsePrefabs);
    }

    [Fact]
    public void ReloadLeavesScopeShowsBarAndTweensAndRefillsAfterReloadTime()
    {
        // Gun 6 holds 30; holding fire for 0.25 s uses some of them.
        GetAllData.GameData[0].UseGun = 6;
        Load("GameMainScene");
        Gun.FireDown();
        Host.Run(0.25f);
        Gun.FireUp();
        int left = Gun.bulletball;
        Assert.True(left < 30);
        // Starting to aim and then reloading drops the aim, putting the main camera back at depth
        // -10.
        Command("ButtonManager ClickStartAim");
        Command("ButtonManager ClickReloadBullet");
        Assert.False(ButtonManager.Instance.isAim);
        Assert.Equal(-10f, ButtonManager.Instance.MainCamera.transform.position.z);

        // 49 frames after the click the reload tween has DropPos at y -50, the magazine at y 20, a
        // full reload bar and one reload sound.
        Host.Run(0.98f);
        Assert.Equal(-50f, Obj("DropPos").transform.position.y, 3);
        Assert.Equal(20f, Obj("AKBullet").transform.position.y, 3);
        Assert.Equal(1f, Obj("ReloadBar").transform.localScale.x, 3);
        Assert.Equal(1, Count(ReloadSound));
        // The count is unchanged 93 frames (1.86 s) after the click and full 10 frames later, so
        // the refill lands between 1.86 and 2.06 s.
        Host.Run(0.88f);
        Assert.Equal(left, Gun.bulletball);
        Host.Run(0.2f);
        Assert.Equal(30, Gun.bulletball);
        Assert.Equal("30", Obj("Bulletnum").GetComponent<Text>().text);
        // DropPos is back at 0 by 2.56 s while the bar is still full, and by 2.96 s the bar has
        // shrunk to 0.
        Host.Run(0.5f);
        Assert.Equal(0f, Obj("DropPos").transform.position.y, 3);
        Assert.Equal(1f, Obj("ReloadBar").transform.localScale.x, 3);
        Host.Run(0.4f);
        Assert.Equal(0f, Obj("ReloadBar").transform.localScale.x, 3);
    }

    [Fact]
    public void ReloadRefusesSecondReloadDrawAndFireAndAnEmptyGunReloadsItself()
    {
        Load("GameMainScene");
        Gun.FireDown();
        Gun.FireUp();
        Host.Run(0.1f);
        // During the reload the fire press is refused, so the one earlier shot leaves 14.
        Host.Press(KeyCode.R);
        Gun.FireDown();
        Assert.Equal(14, Gun.bulletball);
        Host.Run(1f);
        // A second reload click and the draw key during the reload add neither a reload nor a draw
        // sound, and the count refills only once the first reload ends.
        Command("ButtonManager ClickReloadBullet");
        Host.Press(KeyCode.Alpha1);
        Host.Run(0.86f);
        Assert.Equal(14, Gun.bulletball);
        Host.Run(0.2f);
        Assert.Equal(15, Gun.bulletball);
        Assert.Equal(1, Count(ReloadSound));
        Assert.Equal(1, Count(DrawSound));

        // The last round fires (second fire sound); the next press on an empty gun fires nothing
        // and instead starts a reload within 0.3 s, which refills to 15.
        Gun.bulletball = 1;
        Gun.FireDown();
        Gun.FireUp();
        Host.Run(0.1f);
        Gun.FireDown();
        Assert.Equal(0, Gun.bulletball);
        Assert.Equal(2, Count(FireSound));
        Host.Run(0.3f);
        Assert.Equal(2, Count(ReloadSound));
        Host.Run(2f);
        Assert.Equal(15, Gun.bulletball);
    }

    [Fact]
    public void AimWithIronSightsMovesMainAndScopeCamerasToNearDepthAndBack()
    {
        Load("GameMainScene");
        Transform main = ButtonManager.Instance.MainCamera.transform, scope = ButtonManager.Instance.AimCamera.transform;
        // Iron sights move both cameras to depth -6, keep the main camera on and leave the scope
        // plane hidden; a second click goes back to -10.
        Command("ButtonManager ClickStartAim");
        Assert.Equal((-6f, -6f), (main.position.z, scope.position.z));
        Assert.True(main.gameObject.activeSelf);
        Assert.False(Obj("AimPlan").activeSelf);
        Command("ButtonManager ClickStartAim");
        Assert.Equal((-10f, -10f), (main.position.z, scope.position.z));
    }

    [Fact]
    public void AimWithScopeHidesMainCameraAndShowsTheGunsScopeSprite()
    {
        GetAllData.GameData[0].UseGun = 8;
        Load("GameMainScene");
        GameObject main = ButtonManager.Instance.MainCamera.gameObject;
        Transform scope = ButtonManager.Instance.AimCamera.transform;
        // A scope gun hides the main camera, shows the scope plane with the gun's Scope1 sprite
        // and moves the scope camera to -2; a second click undoes all three.
        Command("ButtonManager ClickStartAim");
        Assert.False(main.activeSelf);
        Assert.True(Obj("AimPlan").activeSelf);
        Assert.Equal("Scope1", Obj("Aimtype").GetComponent<Image>().sprite.name);
        Assert.Equal(-2f, scope.position.z);
        Command("ButtonManager ClickStartAim");
        Assert.True(main.activeSelf);
        Assert.False(Obj("AimPlan").activeSelf);
        Assert.Equal(-10f, scope.position.z);
    }

    [Fact]
    public void SliderSetsTargetDepthPlusFourWhenAimingAndTwentyFromThirty()
    {
        Load("GameMainScene");
        Transform target = GameManager.Instance.BulletTarget.transform;
        // Slider 0.375 puts the target at depth 25; aiming moves it 4 further to 29; moving the
        // slider to 0.4 while aiming is expected to give 20.
        Command("slider DistanceSlider 0.375");
        Assert.Equal(25f, target.position.z, 3);
        Command("ButtonManager ClickStartAim");
        Assert.Equal(29f, target.position.z, 3);
        Command("slider DistanceSlider 0.4");
        Assert.Equal(20f, target.position.z, 3);
    }
}
