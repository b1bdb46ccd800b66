using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Auto generated Data Keys.
	/// </summary>
	public class GDEItemKeys
	{
    //! default constructor
    public GDEItemKeys(){}  

  #region Schema Keys - StorageData_StructureDra   

    // ItemType: tank_0
    public static string StorageData_StructureDra_tank_0 = "tank_0";
    
    // ItemType: tank_1
    public static string StorageData_StructureDra_tank_1 = "tank_1";
    
    // ItemType: gun_1
    public static string StorageData_StructureDra_gun_1 = "gun_1";
    
    // ItemType: gun_2
    public static string StorageData_StructureDra_gun_2 = "gun_2";
    
    // ItemType: gun_3
    public static string StorageData_StructureDra_gun_3 = "gun_3";
    
    // ItemType: gun_4
    public static string StorageData_StructureDra_gun_4 = "gun_4";
    
    // ItemType: gun_5
    public static string StorageData_StructureDra_gun_5 = "gun_5";
    
    // ItemType: gun_6
    public static string StorageData_StructureDra_gun_6 = "gun_6";
    
    // ItemType: gun_7
    public static string StorageData_StructureDra_gun_7 = "gun_7";
    
    // ItemType: gun_8
    public static string StorageData_StructureDra_gun_8 = "gun_8";
    
    // ItemType: gun_9
    public static string StorageData_StructureDra_gun_9 = "gun_9";
    
    // ItemType: gun_10
    public static string StorageData_StructureDra_gun_10 = "gun_10";
    
    // ItemType: plane_1
    public static string StorageData_StructureDra_plane_1 = "plane_1";
    
    // ItemType: plane_2
    public static string StorageData_StructureDra_plane_2 = "plane_2";
    
    // ItemType: spuerWeapon_1
    public static string StorageData_StructureDra_spuerWeapon_1 = "spuerWeapon_1";
    
    // ItemType: spuerWeapon_2
    public static string StorageData_StructureDra_spuerWeapon_2 = "spuerWeapon_2";
    
    // ItemType: spuerWeapon_3
    public static string StorageData_StructureDra_spuerWeapon_3 = "spuerWeapon_3";
  #endregion

  #region Schema Keys - StorageData_SpuerWeapon   

    // ItemType: gun_1_1
    public static string StorageData_SpuerWeapon_gun_1_1 = "gun_1_1";
    
    // ItemType: gun_1_2
    public static string StorageData_SpuerWeapon_gun_1_2 = "gun_1_2";
    
    // ItemType: gun_1_3
    public static string StorageData_SpuerWeapon_gun_1_3 = "gun_1_3";
    
    // ItemType: gun_2_1
    public static string StorageData_SpuerWeapon_gun_2_1 = "gun_2_1";
    
    // ItemType: gun_2_2
    public static string StorageData_SpuerWeapon_gun_2_2 = "gun_2_2";
    
    // ItemType: gun_2_3
    public static string StorageData_SpuerWeapon_gun_2_3 = "gun_2_3";
    
    // ItemType: gun_3_1
    public static string StorageData_SpuerWeapon_gun_3_1 = "gun_3_1";
    
    // ItemType: gun_3_2
    public static string StorageData_SpuerWeapon_gun_3_2 = "gun_3_2";
    
    // ItemType: gun_3_3
    public static string StorageData_SpuerWeapon_gun_3_3 = "gun_3_3";
  #endregion

  #region Schema Keys - StorageData_PlaneGun   

    // ItemType: plane_3
    public static string StorageData_PlaneGun_plane_3 = "plane_3";
    
    // ItemType: plane_4
    public static string StorageData_PlaneGun_plane_4 = "plane_4";
    
    // ItemType: plane_5
    public static string StorageData_PlaneGun_plane_5 = "plane_5";
    
    // ItemType: plane_6
    public static string StorageData_PlaneGun_plane_6 = "plane_6";
  #endregion

  #region Schema Keys - StorageData_Tank   

    // ItemType: Tank
    public static string StorageData_Tank_Tank = "Tank";
  #endregion

  #region Schema Keys - StorageData_TankGun   

    // ItemType: gun_11
    public static string StorageData_TankGun_gun_11 = "gun_11";
    
    // ItemType: gun_12
    public static string StorageData_TankGun_gun_12 = "gun_12";
    
    // ItemType: gun_13
    public static string StorageData_TankGun_gun_13 = "gun_13";
    
    // ItemType: gun_14
    public static string StorageData_TankGun_gun_14 = "gun_14";
    
    // ItemType: gun_15
    public static string StorageData_TankGun_gun_15 = "gun_15";
    
    // ItemType: gun_16
    public static string StorageData_TankGun_gun_16 = "gun_16";
    
    // ItemType: gun_17
    public static string StorageData_TankGun_gun_17 = "gun_17";
    
    // ItemType: gun_18
    public static string StorageData_TankGun_gun_18 = "gun_18";
    
    // ItemType: gun_19
    public static string StorageData_TankGun_gun_19 = "gun_19";
    
    // ItemType: gun_20
    public static string StorageData_TankGun_gun_20 = "gun_20";
    
    // ItemType: gun_21
    public static string StorageData_TankGun_gun_21 = "gun_21";
    
    // ItemType: gun_22
    public static string StorageData_TankGun_gun_22 = "gun_22";
    
    // ItemType: gun_23
    public static string StorageData_TankGun_gun_23 = "gun_23";
    
    // ItemType: gun_24
    public static string StorageData_TankGun_gun_24 = "gun_24";
    
    // ItemType: gun_25
    public static string StorageData_TankGun_gun_25 = "gun_25";
    
    // ItemType: gun_26
    public static string StorageData_TankGun_gun_26 = "gun_26";
    
    // ItemType: gun_27
    public static string StorageData_TankGun_gun_27 = "gun_27";
    
    // ItemType: gun_28
    public static string StorageData_TankGun_gun_28 = "gun_28";
    
    // ItemType: gun_29
    public static string StorageData_TankGun_gun_29 = "gun_29";
    
    // ItemType: gun_30
    public static string StorageData_TankGun_gun_30 = "gun_30";
  #endregion

  #region Schema Keys - StorageData_UserData   

    // ItemType: UserData1
    public static string StorageData_UserData1 = "UserData1";
  #endregion

  #region Schema Keys - GunClass_Play_Free   

    // ItemType: Play_Free_1
    public static string GunClass_Play_Free_1 = "Play_Free_1";
    
    // ItemType: Play_Free_2
    public static string GunClass_Play_Free_2 = "Play_Free_2";
    
    // ItemType: Play_Free_3
    public static string GunClass_Play_Free_3 = "Play_Free_3";
    
    // ItemType: Play_Free_4
    public static string GunClass_Play_Free_4 = "Play_Free_4";
    
    // ItemType: Play_Free_5
    public static string GunClass_Play_Free_5 = "Play_Free_5";
    
    // ItemType: Play_Free_6
    public static string GunClass_Play_Free_6 = "Play_Free_6";
    
    // ItemType: Play_Free_7
    public static string GunClass_Play_Free_7 = "Play_Free_7";
    
    // ItemType: Play_Free_8
    public static string GunClass_Play_Free_8 = "Play_Free_8";
    
    // ItemType: Play_Free_9
    public static string GunClass_Play_Free_9 = "Play_Free_9";
    
    // ItemType: Play_Free_10
    public static string GunClass_Play_Free_10 = "Play_Free_10";
  #endregion

  #region Schema Keys - UserData_UserData   

    // ItemType: UserData_1
    public static string UserData_UserData_1 = "UserData_1";
  #endregion

  }
}
