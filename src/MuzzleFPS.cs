/*
 * Activates a muzzle effect with a random spin about z, without the base rigidbody reset.
 */
using UnityEngine;

public class MuzzleFPS : Effectunit {

    public override void ActivateEffect()
    {
        if (!isInit)
        {
            InitEffect();
        }
        mod.SetActive(true);
        transform.Rotate(0, 0, Random.Range(0, 360));
        isStart = true;
    }
}
