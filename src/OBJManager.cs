/*
 * Keeps a pool of instances of one prefab. CreatePrefab makes a copy at the prepare position under
 * Parentmod, tags it with PrefabTypeNum and adds it to allPrefab's free list. MoveActivatePrefab
 * moves one instance into UsePrefab's in-use list, and RecoverPrefab moves it back.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 预制件管理器，生成和回收预制件
/// </summary>
public class OBJManager<T>
{

    public class Prefabs<T1>
    {
        public int CurretNum = 0;                         //授予id
        public List<GameObject> _PrefabBase = new List<GameObject>();
        public List<T1> _Prefabs = new List<T1>();       //特效控制器，从里面获取unit来走流程
        public List<T1> _UsePrefabs = new List<T1>();


        public void AddParameter(T1 pre)
        {
            _Prefabs.Add(pre);
        }

        public void RecoverParameter(T1 pre)
        {
            _Prefabs.Add(pre);
        }

        public void RemoveParameter(T1 pre , int index)
        {
            // Removes by value, taking the first match; index is not read.
            _Prefabs.Remove(pre);
        }

        public void AddUsePrefab(T1 pre)
        {
            _UsePrefabs.Add(pre);
        }
        public void RemoveUsePrefab(T1 pre)
        {
            _UsePrefabs.Remove(pre);
        }
    }

    public GameObject PrefabBase;                                       //预制件模型
    public int PrefabRAMnum;                                            //需要加载的数量
    public int PrefabTypeNum;                                               //预制件类型
    public Transform Parentmod;                                             //父模型
    public Prefabs<T> allPrefab = new Prefabs<T>();                 //列表
    public Prefabs<T> UsePrefab = new Prefabs<T>();                 //正在使用的物体

    public void InitPrefabAttribute(Transform par, GameObject obj, int number , int type)
    {
        Parentmod = par;                                            //父模型
        PrefabBase = obj;                                           //预制件模型
        PrefabRAMnum = number;                                      //需要加载的数量
        PrefabTypeNum = type;                                       //预制件类型
    }



    /// <summary>
    /// 加载预制件
    /// </summary>
    public void LoadPrefab(int type)
    {
        // With PrefabRAMnum 0 nothing is preloaded, and the first activation creates an instance;
        // the type argument is not read.
        for (int i = 0; i < PrefabRAMnum; i++)
        {

            CreatePrefab();
        }
    }

    /// <summary>
    ///创建预制件
    /// </summary>
    /// <returns></returns>
    public T CreatePrefab()
    {
        var eff = Object.Instantiate(PrefabBase,GameManager.Instance.BGpreparePos.transform.position, Quaternion.identity);
		// Example: prefab Blood, type 2, with five already created, gives the name Blood[2][5].
		eff.name = PrefabBase.name + "["+PrefabTypeNum+"]" + "[" + allPrefab._PrefabBase.Count + "]";
        allPrefab._PrefabBase.Add(eff);

        eff.transform.parent = Parentmod;
        // Parenting first means the message reaches SetTypeNumber on the new object's components
        // and on Parentmod and its ancestors; missing receivers are ignored.
        eff.gameObject.SendMessageUpwards("SetTypeNumber", PrefabTypeNum, SendMessageOptions.DontRequireReceiver);
        var pre = eff.GetComponent<T>();
        InitPrefab(pre);
        allPrefab.AddParameter(pre);
        // New instances start inactive and stay in the free list until activated.
        eff.SetActive(false);
        return pre;
    }

    /// <summary>
    /// 初始化预制件
    /// </summary>
    public virtual void InitPrefab(T pre)
    {

    }

    /// <summary>
    /// 隐藏预制件
    /// </summary>
    public virtual void HidePrefab(T pre)
    {

    }
    /// <summary>
    /// 激活预制件
    /// </summary>
    public virtual void ActivatePrefab(T pre)
    {

    }

    /// <summary>
    /// 激活预制件，并且设置位置，将预制件缓存出来并且放到正在显示的列表中
    /// </summary>
    /// <param name="index">预制件类型编号</param>
    /// <param name="pos">预制件的位置</param>
    /// <returns></returns>
    public T MoveActivatePrefab(int index, Vector3 pos, Quaternion rato)
    {
		T obj;
		// With one or no free instances, a new one is created instead, so the last free instance
		// is not handed out. index, pos and rato are not read here.
		if (allPrefab._Prefabs.Count <= 1)
        {
            obj = CreatePrefab();
        }
        else
        {
            // Takes the head of the list; RecoverPrefab appends to the tail, so the oldest
            // returned instance is reused first.
            obj = allPrefab._Prefabs[0];
        }
        ActivatePrefab(obj);
        allPrefab.RemoveParameter(obj, 0);
        UsePrefab.AddUsePrefab(obj);
        return obj;
    }

    /// <summary>
    /// 回收预制件
    /// </summary>
    public void RecoverPrefab(T pre)
    {
        // Recovering the same unit twice lists it twice in the free list.
        allPrefab.RecoverParameter(pre);
        UsePrefab.RemoveUsePrefab(pre);
    }
	
	
    /// <summary>
    /// 清除当前所有的预制件
    /// </summary>
    public void ClearPrefab()
    {
        // Walks UsePrefab's in-use list backwards, since each removal shortens it.
        for (int i = UsePrefab._UsePrefabs.Count - 1; i >= 0; i--)
        {
            UsePrefab.RemoveUsePrefab(UsePrefab._UsePrefabs[i]);
        }
    }
}
