/*
 * Moves Targetpos along world z from a slider value. When not aiming, dis.value maps linearly into
 * MinDis..MaxDis. When aiming, 4 is added, and the z drops to 20 once the sum reaches 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetDistance : MonoBehaviour
{
    public Transform Targetpos;
    public Vector3 Startpos;

    public float MaxDis;
    public float MinDis;

    public Slider dis;
    private void Start()
    {
        Startpos = transform.position;
    }
    void Update()
    {
        if (!ButtonManager.Instance.isAim)
        {
            Targetpos.position = new Vector3(Targetpos.position.x, Targetpos.position.y, MinDis + (MaxDis - MinDis) * dis.value);
        }
        else
        {
            // Example with MinDis 5 and MaxDis 25: value 0.5 gives 15 normally and 19 when aiming.
            // With MaxDis 30, value 1 gives 34 when aiming, which is 30 or more, so z becomes 20.
            if (MinDis + 4 + (MaxDis - MinDis) * dis.value < 30)
            {
                Targetpos.position = new Vector3(Targetpos.position.x, Targetpos.position.y, MinDis+4 + (MaxDis - MinDis) * dis.value);
            }
            else
            {
                Targetpos.position = new Vector3(Targetpos.position.x, Targetpos.position.y, 20 );
            }
           

           
        }
    }
    public Vector3 CalculateSimulatePoint()
    {
        // Returns this object's current position, not Targetpos.
        return transform.position;
    }
}
