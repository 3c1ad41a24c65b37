/*
 * Collects game-wide constants, lookup tables and static helpers. The coordinate helpers convert
 * positions and sizes laid out on a 960 by 640 design screen, with y growing downward, into
 * offsets in the main orthographic camera's view. ScreenToOrtho and PixelToOrtho both scale
 * through ResolutionArg first. Other helpers map a service type to its equipment, query kind and
 * minigame, choose full or half texture quality for the device, and turn a level number into a
 * scene name, a city index or a heart speed.
 */
using UnityEngine;

public class Common
{
    public static float INIT_WIDTH_HEIGHT_RATE = 1.5f;

    public static string NOSTRING = "NONE";
    public static string CUSTOMER = "Customer";

    public static string PAYPOS = "GG1";
    public static string STARTPOS = "AB1";
    public static string LEAVEPOS = "GB5";
    public static string BUYPOS = "AG5";
    public static string MAINROLEPOS = "GB2";
    public static string COFFEEPOS = "GB1";

    public static float BUYTOYTIME = 2f;

    public static float MainRoleSpeed = 224f;

    public static Vector2 CustomerSize = new Vector2(95, 120);

    public static float DepthEpsilon = 0.05f;

    public static int SERVICEMONEY = 50;
    public static int TIPRATION = 20;

    public static float DragAbsorbDis = 80;
    public static float DragBias = 80;
    public static int EQUIPMAX = 5;


    public static Vector3 HeadCommonOffset = new Vector3(0, 8, 0);
    public static Vector3 MaskCommonOffset = new Vector3(0, 8, 0);
    public static Vector3 HairCommonOffset = new Vector3(0, -8, 0);

    public static float TIMECLOCK = 10.0f;

    public static Vector3 ROLESCALE = new Vector3(1.1f, 1.1f, 1f);

    /// <summary>
    /// These values follow the same order as CityString and as the level ranges in GetLevelID and
    /// GetLevelIndex, from NewYork 0 to BeiJing 3.
    /// </summary>
    public enum City
    {
        NewYork = 0,
        Paris = 1,
        Venice = 2,
        BeiJing = 3,
    }

    public static int ProfileINIT = -1;
    public static int ProfileTRUE = 1;
    public static int ProfileNUM = 3;

    public static int AssistNum = 4;

    public static int LevelNum = 40;

    public static int BodyNone = -1;

    public static float TextureSize_FULL = 1024.0f;

    public static int LEVELNONE = -1;

    /// <summary>
    /// Maps a position in real screen pixels, with the origin at the bottom left, to an offset from
    /// the camera centre in world units; the camera's position is not added. With a 960 by 640
    /// screen, orthographicSize 320 and aspect 1.5, orthoWidth is 480, so (0,0) gives (-480,-320),
    /// (480,320) gives (0,0) and (960,640) gives (480,320).
    /// </summary>
    public static Vector2 InputToOrtho(Vector2 inputPos)
    {
        float swidth = UnityEngine.Screen.width;
        float sheight = UnityEngine.Screen.height;

        float orthographicSize = Camera.main.orthographicSize;
        float orthoWidth = Camera.main.aspect * Camera.main.orthographicSize;

        float orthoX = (inputPos.x * 2 - swidth) * orthoWidth / swidth;
        float orthoY = (inputPos.y * 2 - sheight) * orthographicSize / sheight;
        return new Vector2(orthoX, orthoY);
    }

    /// <summary>
    /// Gives the ratio of the real screen to the 960 by 640 design size on each axis, so a 480 by
    /// 320 screen gives (0.5, 0.5).
    /// </summary>
    public static Vector2 ResolutionArg()
    {

        float aimWidth = (float)UnityEngine.Screen.width /
                                960f;

        float aimHeight = (float)UnityEngine.Screen.height /
                                    640f;

        return new Vector2(aimWidth, aimHeight);
    }
    /// <summary>
    /// Takes a design-space point with y pointing down and scales it to real pixels. It then flips
    /// y so the origin is at the bottom left, as InputToOrtho expects, and converts. On a 480 by
    /// 320 screen, design (0,0) becomes pixel (0,320), the top-left corner of the view.
    /// </summary>
    public static Vector2 ScreenToOrtho(Vector2 screenPos)
    {
        Vector2 resolutionArg = ResolutionArg();

        screenPos.x = screenPos.x * resolutionArg.x;
        screenPos.y = screenPos.y * resolutionArg.y;

        float sheight = UnityEngine.Screen.height;

        screenPos.y = sheight - screenPos.y;

        return InputToOrtho(screenPos);
    }
    /// <summary>
    /// rsize is a half-extent, so the corners are mid minus rsize and mid plus rsize. leftTop has
    /// the smaller design y, which becomes the higher world y after the flip in ScreenToOrtho.
    /// </summary>
    public static void RectToOrtho(Vector2 mid, Vector2 rsize, out Vector2 leftTop, out Vector2 rightBottom)
    {
        leftTop = mid - rsize;
        rightBottom = mid + rsize;

        leftTop = ScreenToOrtho(leftTop);
        rightBottom = ScreenToOrtho(rightBottom);
    }

    /// <summary>
    /// Converts a size rather than a position, so there is no centring and no y flip, and positive
    /// input stays positive. On a 960 by 640 screen with orthographicSize 320, 100 design pixels
    /// give 100*480*2/960 = 100 units.
    /// </summary>
    public static Vector2 PixelToOrtho(Vector2 pixelSize)
    {
        Vector2 resolutionArg = ResolutionArg();



        pixelSize.x = pixelSize.x * resolutionArg.x;
        pixelSize.y = pixelSize.y * resolutionArg.y;

        float swidth = UnityEngine.Screen.width;
        float sheight = UnityEngine.Screen.height;


        float orthographicSize = Camera.main.orthographicSize;
        float orthoWidth = Camera.main.aspect * Camera.main.orthographicSize;

        float orthoX = pixelSize.x * orthoWidth * 2 / swidth;
        float orthoY = pixelSize.y * orthographicSize * 2 / sheight;
        return new Vector2(orthoX, orthoY);
    }

    /// <summary>
    /// Several services share one piece of equipment; for example, Sit and SitBack both map to the
    /// wait chair. Any service not listed, such as Leave or BuyItem, returns Equip_NONE.
    /// </summary>
    public static EquipType ServiceToEquip(ServiceType stype)
    {
        if (stype == ServiceType.Service_Sit)
        {
            return EquipType.Equip_WaitChair;
        }
        if (stype == ServiceType.Service_SitBack)
        {
            return EquipType.Equip_WaitChair;
        }
        if (stype == ServiceType.Service_WashFace)
        {
            return EquipType.Equip_WashFace;
        }
        if (stype == ServiceType.Service_ColorFace)
        {
            return EquipType.Equip_SelectMask;
        }
        if (stype == ServiceType.Service_ColorEye)
        {
            return EquipType.Equip_SelectMask;
        }
        if (stype == ServiceType.Service_SelectMask)
        {
            return EquipType.Equip_SelectMask;
        }
        if (stype == ServiceType.Service_WashHair)
        {
            return EquipType.Equip_WashHair;
        }
        if (stype == ServiceType.Service_SelectHat)
        {
            return EquipType.Equip_WashHair;
        }
        if (stype == ServiceType.Service_SelectCloth)
        {
            return EquipType.Equip_SelectCloth;
        }
        if (stype == ServiceType.Service_Perfume)
        {
            return EquipType.Equip_SelectCloth;
        }
        if (stype == ServiceType.Service_SelectJewels)
        {
            return EquipType.Equip_SelectJewel;
        }
        if (stype == ServiceType.Service_PayMoney)
        {
            return EquipType.Equip_Cashier;
        }

        return EquipType.Equip_NONE;

    }

    /// <summary>
    /// Only five services get a query kind of their own, and every other value, including the wash
    /// and select services, falls through to Drag_Service.
    /// </summary>
    public static ServiceQuiryType ServiceToQuiryType(ServiceType stype)
    {
        if (stype == ServiceType.Service_Sit)
        {
            return ServiceQuiryType.SIT_Service;
        }
        else if (stype == ServiceType.Service_PayMoney)
        {
            return ServiceQuiryType.PAY_Service;
        }
        else if (stype == ServiceType.Service_Leave)
        {
            return ServiceQuiryType.LEAVE_Service;
        }
        else if (stype == ServiceType.Service_BuyItem)
        {
            return ServiceQuiryType.BUY_Service;
        }
        else if (stype == ServiceType.Service_SitBack)
        {
            return ServiceQuiryType.SITBACK_Service;
        }
        else
        {
            return ServiceQuiryType.Drag_Service;
        }

    }

    /// <summary>
    /// Only these services open a minigame. All others, including WashFace, return Game_NONE.
    /// </summary>
    public static GameType ServiceToGameType(ServiceType stype)
    {
        if (stype == ServiceType.Service_ColorFace)
        {
            return GameType.Game_SkinColor;
        }
        if (stype == ServiceType.Service_ColorEye)
        {
            return GameType.Game_ModifyEye;
        }
        if (stype == ServiceType.Service_SelectMask)
        {
            return GameType.Game_ChangeMask;
        }
        if (stype == ServiceType.Service_SelectHat)
        {
            return GameType.Game_ChangeHair;
        }
        if (stype == ServiceType.Service_SelectCloth)
        {
            return GameType.Game_ChangeCloth;
        }
        if (stype == ServiceType.Service_SelectJewels)
        {
            return GameType.Game_ChangeJewel;
        }
        return GameType.Game_NONE;
    }

    /// <summary>
    /// On Android, the CPU and memory decide through AndroidTextureVersion. On iOS, only the listed
    /// older iPhone and iPod touch generations get half-size textures. Every other platform,
    /// including the editor, gets full size.
    /// </summary>
    public static TextureVersion GetTexVersion()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidTextureVersion();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (iPhoneSettings.generation == iPhoneGeneration.iPhone
                || iPhoneSettings.generation == iPhoneGeneration.iPhone3G
                || iPhoneSettings.generation == iPhoneGeneration.iPhone3GS
                || iPhoneSettings.generation == iPhoneGeneration.iPodTouch1Gen
                || iPhoneSettings.generation == iPhoneGeneration.iPodTouch2Gen
                || iPhoneSettings.generation == iPhoneGeneration.iPodTouch3Gen)
            {
                return TextureVersion.TEX_HALF;
            }
            else
            {
                return TextureVersion.TEX_FULL;
            }
        }
        else
        {
            return TextureVersion.TEX_FULL;
        }
    }

    /// <summary>
    /// Levels 1–10, 11–20, 21–30 and 31–40 map to the four city prefixes in City order, and -1 maps
    /// to the tutorial. Any other value returns NOSTRING with no suffix. The suffix comes from the
    /// texture version, so level 15 on a half-texture device gives "Scene_Paris_512".
    /// </summary>
    public static string GetLevelID(int ID)
    {
        string level = null;
        if (ID > 0 && ID < 11)
        {
            level = "Scene_NewYork_";
        }
        else if (ID > 10 && ID < 21)
        {
            level = "Scene_Paris_";
        }
        else if (ID > 20 && ID < 31)
        {
            level = "Scene_Venice_";
        }
        else if (ID > 30 && ID < 41)
        {
            level = "Scene_BeiJing_";
        }
        else if (MINUSONE == ID)
        {
            // MINUSONE is declared further down, but all static field initializers run before the
            // first static method call, so it already holds -1 here.
            level = "Tutorial_Game_";
        }
        else
        {
            return NOSTRING;
        }

        if (TextureVersion.TEX_HALF == Common.GetTexVersion())
        {
            level = level + "512";
        }
        else
        {
            level = level + "1024";
        }
        return level;
    }


    /// <summary>
    /// Uses the same ranges as GetLevelID and returns 0 to 3 in City order, while the tutorial's -1
    /// and every other value give LEVELNONE.
    /// </summary>
    public static int GetLevelIndex(int ID)
    {
        if (ID > 0 && ID < 11)
        {
            return 0;
        }
        else if (ID > 10 && ID < 21)
        {
            return 1;
        }
        else if (ID > 20 && ID < 31)
        {
            return 2;
        }
        else if (ID > 30 && ID < 41)
        {
            return 3;
        }
        return LEVELNONE;
    }

    public static int CPU_LIMIT = 7;

    public static int SYS_RAM_LIMIT = 256;

    public static int GRPH_RAM_LIMIT = 96;

    public static TextureVersion AndroidTextureVersion()
    {
        // Reads the single character at index 4 as a digit. A name shorter than five characters,
        // or with no digit there, skips this check and the memory sizes decide.
        string subCpuType = SystemInfo.processorType.Length > 4 ? SystemInfo.processorType.Substring(4, 1) : string.Empty;
        int intCpuType;
        // A digit below CPU_LIMIT (7) selects half textures, so '5' at that position returns
        // TEX_HALF, while '8' goes on to the memory check.
        if (System.Int32.TryParse(subCpuType, out intCpuType) && intCpuType < CPU_LIMIT)
        {
            return TextureVersion.TEX_HALF;
        }

        // SystemInfo reports both sizes in megabytes, and less than 256 MB of system memory or 96
        // MB of graphics memory also selects half textures.
        if (SystemInfo.systemMemorySize < SYS_RAM_LIMIT ||
            SystemInfo.graphicsMemorySize < GRPH_RAM_LIMIT)
        {
            return TextureVersion.TEX_HALF;
        }
        return TextureVersion.TEX_FULL;

    }

    public static float[] MAINROLE_MOVE_SPEED =
    {
        0f, 0.5f, 1f
    };

    /// <summary>
    /// Levels 1 and 2 index the table directly. Level 0, negative levels and anything at or past
    /// the table length fall back to entry 0, so level 5 gives 0.
    /// </summary>
    public static float GetMainRoleSpeed(int level)
    {
        if (level > 0 && level < MAINROLE_MOVE_SPEED.Length)
        {
            return MAINROLE_MOVE_SPEED[level];
        }
        return MAINROLE_MOVE_SPEED[0];
    }

    public static float[] MAINROLE_MOVE_OPERATESPEED =
    {
        1f, 1.5f, 2f
    };

    /// <summary>
    /// Uses the same bounds as GetMainRoleSpeed, so level 2 gives 2 and level 3 or -1 gives 1.
    /// </summary>
    public static float GetMainRoleOperateSpeed(int level)
    {
        if (level > 0 && level < MAINROLE_MOVE_OPERATESPEED.Length)
        {
            return MAINROLE_MOVE_OPERATESPEED[level];
        }
        return MAINROLE_MOVE_OPERATESPEED[0];
    }
    public static int TOYSELECTNUM = 3;

    public static Vector3 TOYANIMPOS = new Vector3(140, 195, -100);

    public static int MINUSONE = -1;

    public static int MAX_SELL_LEVEL = 10;

    public static int MAX_SELL_MONEY = 3530;

    public static int[] CityPrice = 
    {
        0, 3000, 15000, 30000
    };

    public static int[] DailyPrice = 
    {
        250, 350, 500, 700, 1000
    };
    
    public static string[] ClickBuyCityEvent = 
    {
        "UnlockScene2", "UnlockScene3", "UnlockScene4"
    };

    public static string[] CityString = 
    {
        "NewYork", "Paris", "Venice", "BeiJing"
    };

    public static float[] HeartsSpeedByCityArray =
    {
        0.0f, 0.15f, 0.25f, 0.4f
    };

    /// <summary>
    /// The speed is a base for the patience type plus a bonus for the city. cityIndex comes from
    /// integer division, which truncates toward zero, so levels 1–10 give 0, 11–20 give 1, and so
    /// on up to level 40, and level 0 or the tutorial's -1 also give 0. Level 25 with Normal
    /// patience gives 0.7 + 0.25 = 0.95.
    /// </summary>
    public static float HeartsSpeedByCity(int level, PatientType patientType)
    {

        float speedByPatient = 0;

        int cityIndex = 0;

        cityIndex = (level - 1) / 10;

        switch (patientType)
        {
            case PatientType.VeryPatient:
                {
                    speedByPatient = 0.3f;
                }
                break;
            case PatientType.Patient:
                {
                    speedByPatient = 0.5f;
                }
                break;
            case PatientType.Normal:
                {
                    speedByPatient = 0.7f;
                }
                break;
            case PatientType.ImPatient:
                {
                    speedByPatient = 0.85f;
                }
                break;
            case PatientType.VeryImPatient:
                {
                    speedByPatient = 1.0f;
                }
                break;
            // An unrecognised patience value logs a warning and falls back to 0.5, the same base
            // as Patient.
            default:
                {
                    Debug.LogWarning("HeartsManager Init error Unknown Type:" + patientType);
                    speedByPatient = 0.5f;
                }
                break;
        }

        speedByPatient += HeartsSpeedByCityArray[cityIndex];

        return speedByPatient;
    }
    public static string[] BuyGoldFlurryKey =
    {
        "0.99", "2.99","4.99","9.99","19.99"
    };

    public static int[] BuyGold =
    {
        3000,10000,18000,40000,100000
    };

    public static string[] BuyGoldIABKey =
    {
        "getcoins01","getcoins02","getcoins03","getcoins04","getcoins05"    
    };

    public static string BuyAllLevelKey = "unlockalllevels";
}
