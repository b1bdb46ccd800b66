using UnityEngine;

public class MuzzleFPS : Effectunit {

    public override void ActivateEffect()
    {
        if (!isInit)
        {
            InitEffect();
        }
        mod.SetActive(true);
        // The loop body runs exactly once.
        for (int i = 0; i < 1; i++)
        {
            transform.Rotate(0, 0, Random.Range(0, 360));
            isStart = true;
        }
    }
}
