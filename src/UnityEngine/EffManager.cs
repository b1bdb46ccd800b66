/*
 * Owns one OBJManager pool per effect prefab and drives effects through it. LoadEffect builds the
 * pools over several frames. MoveActivateEffect takes an instance, places it and activates it, and
 * RecoverEffect hides it, parks it at the prepare position and returns it to its pool. A pool's
 * list position equals the type number its instances carry, which is how recovery finds the right
 * pool.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// 特效管理器，加载、激活和回收特效
    /// </summary>
    public class EffManager : MonoBehaviour
    {
        private static EffManager _instance;
        public int[] EffectRAMnum;
        public List<GameObject> EffectBase = new List<GameObject>();
        public List<OBJManager<Effectunit>> allEffects = new List<OBJManager<Effectunit>>();

        public static EffManager instance
        {
            get
            {
                // Looked up lazily on first access; Unity's null check also triggers a new lookup
                // once the found instance is destroyed.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<EffManager>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 加载所有特效
        /// </summary>
        public IEnumerator LoadEffect()
        {
            for (int i = 0; i < EffectBase.Count; i++)
            {
                var obj = new OBJManager<Effectunit>();
                // EffectRAMnum needs an entry for each EffectBase index, or this line throws.
                obj.InitPrefabAttribute(transform, EffectBase[i], EffectRAMnum[i], i);
                obj.LoadPrefab(i);
                allEffects.Add(obj);
                // Yields one frame per pool so loading is spread out.
                yield return 0;
            }
            yield return 0;
        }

        public Effectunit MoveActivateEffect(int index, Vector3 pos, Quaternion rato)
        {
            // index must name a pool that is already loaded; calls made before LoadEffect reaches
            // it throw.
            Effectunit eff = allEffects[index].MoveActivatePrefab(index, pos, rato);
            MoveObj(eff.transform, pos, rato);
            ActivatePrefab(eff);
            return eff;
        }

        public Effectunit MoveActivateEffect(int index, Vector3 pos, Quaternion rato, float power)
        {
            Effectunit eff = allEffects[index].MoveActivatePrefab(index, pos, rato);
            MoveObj(eff.transform, pos, rato);
            ActivatePrefab(eff, power);
            return eff;
        }

        public Effectunit MoveActivateEffect(int index, Transform trans)
        {
            Effectunit eff = allEffects[index].MoveActivatePrefab(index, trans.position, trans.rotation);
            MoveObj(eff.transform, trans.position, trans.rotation);
            ActivatePrefab(eff);
            return eff;
        }

        /// <summary>
        /// 回收特效
        /// </summary>
        public void RecoverEffect(Effectunit bult)
        {
            // Reads typenum first, because it picks the pool to return to.
            int type = bult.typenum;
            HidePrefab(bult);
            MoveObj(bult.transform);
            allEffects[type].RecoverPrefab(bult);
        }

        private void MoveObj(Transform pre)
        {
            pre.transform.position = GameManager.Instance.BGpreparePos.position;
        }

        private void MoveObj(Transform pre, Vector3 pos, Quaternion rota)
        {
            pre.transform.position = pos;
            pre.transform.rotation = rota;
        }

        /// <summary>
        /// Pools call their own empty InitPrefab, not this one, so units initialise lazily on their
        /// first activation or hide.
        /// </summary>
        public void InitPrefab(Effectunit pre)
        {
            pre.InitEffect();
        }

        public void HidePrefab(Effectunit pre)
        {
            pre.HideEffect();
        }

        public void ActivatePrefab(Effectunit pre)
        {
            pre.ActivateEffect();
        }

        public void ActivatePrefab(Effectunit pre, float power)
        {
            pre.ActivateEffect(power);
        }

        /// <summary>
        /// 回收所有正在使用的特效
        /// </summary>
        public IEnumerator RecyeleEffect()
        {
            Debug.Log("回收特效");
            for (int i = 0; i < allEffects.Count; i++)
            {
                // Runs backwards, because each RecveorEffect removes the unit from this in-use
                // list.
                for (int j = allEffects[i].UsePrefab._UsePrefabs.Count - 1; j >= 0; j--)
                {
                    allEffects[i].UsePrefab._UsePrefabs[j].RecveorEffect();
                }
            }
            yield return 0;
        }
    }
}
