using UnityEngine;

/// <summary>
/// 预制件管理器（游戏物体管理器）
/// </summary>
public class PreManager : MonoBehaviour
{
   
}
