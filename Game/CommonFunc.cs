/*
 * Static helpers shared across scenes: loading and parenting objects, grid layout, touch-to-local
 * conversion, number, time and money formatting, scene switching, and mapping plant quality,
 * attack type and family ids to icons, colours and localized names. Each name list is filled on
 * the first call of its getter by a private Init method guarded by a static flag, so StringInfo is
 * read once per list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CommonFunc : MonoBehaviour {
    /// <summary>
    /// NGUI colour tags for qualities 1 to 10 at index quality - 1, closed by "[-]" in
    /// GetPlantQualityTextByQuality; GetPlantBgColorByQuantity holds the same ten colours as Color
    /// values, so both must change together.
    /// </summary>
    private static String[] qualityColors = {
        "[bfbfbf]",
        "[ffffff]",
        "[33cc33]",
        "[0099ff]",
        "[3366cc]",
        "[9966cc]",
        "[ff00ff]",
        "[ff0000]",
        "[ff9900]",
        "[ffff00]"};
    /// <summary>
    /// Each Init flag stops a repeated call from appending its names a second time.
    /// </summary>
    private static List<String> qualityStrings = new List<String>();
    private static bool isInitQuality = false;

    private static List<String> attackTypeStrings = new List<String>();
    private static bool isAttackTypeInit = false;

    private static bool isInitFamily = false;
    private static List<String> familyStrings = new List<String>();
    
    /// <summary>
    /// Returns null when nothing exists at the Resources path; an asset that is not a Texture makes
    /// the cast throw.
    /// </summary>
    public static  Texture GetTexureByName(string name)
    {
        UnityEngine.Object assObj = Resources.Load(name);
        if (assObj != null)
        {
            return (Texture)(assObj);
        }
        return null;
    }

    /// <summary>
    /// Counts down because DestroyImmediate removes each child at once and shrinks the child list;
    /// counting up would shift later children onto indices already passed.
    /// </summary>
    public static void DestroyAllChild(Transform parent)
    {
        int childCount = parent.GetChildCount();
        for (int i = childCount - 1; i >= 0; i--)
        {
            if (parent.GetChild(i).gameObject)
            {
                GameObject.DestroyImmediate(parent.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Only the child at idx is destroyed, and only if idx lies in 0 to childCount - 1; Destroy is
    /// deferred, so the child stays counted until the frame ends.
    /// </summary>
    public static void DestroyByIdx(Transform parent,int idx)
    {
        int childCount = parent.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            if (i == idx)
            {
                GameObject.Destroy(parent.GetChild(i).gameObject);
            }
        }    
    }

    /// <summary>
    /// Values above 99 show as "99+"; zero and negatives show as plain digits.
    /// </summary>
    public static string GetShowValue(int value)
    {
        if (value > 99)
        {
            return "99+";
        }
        return String.Empty + value;
    }

	/// <summary>
	/// Makes an empty GameObject, not a clone: only copy's world position and rotation, its local
	/// scale and parent's layer carry over, and localScale is set after parenting so it is relative
	/// to the new parent. A null parent skips all of this.
	/// </summary>
	public static GameObject CopyGameObject(GameObject parent, GameObject copy)
	{
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform temp = go.transform;
            Transform t = copy.transform;

            temp.parent = parent.transform;
            temp.position = t.position;
            temp.rotation = t.rotation;
            temp.localScale = t.localScale;

            go.layer = parent.layer;
        }

		return go;
	}
	
	/// <summary>
	/// With a parent, the clone sits at the parent's origin with unit scale and takes the parent's
	/// layer on its root object only; with a null parent it keeps the prefab's transform.
	/// </summary>
	public static GameObject CreateGameObject(GameObject parent, GameObject prefab)
	{
		GameObject childGo = UnityEngine.Object.Instantiate(prefab) as GameObject;
		if (childGo != null && parent != null)
		{
			Transform childGOTransform = childGo.transform;
			childGOTransform.parent = parent.transform;
			childGOTransform.localPosition = Vector3.zero;
			childGOTransform.localRotation = Quaternion.identity;
			childGOTransform.localScale = Vector3.one;
			
			childGo.layer = parent.layer;
		}
		
		return childGo;
	}
    /// <summary>
    /// Scale is reset only when parented, but localPosition is always applied, so with no parent it
    /// acts as a world position.
    /// </summary>
    public static GameObject CreateGameObjectByPath(string path, Transform parent, Vector3 localPosition)
    {
        GameObject clone;
        clone = (GameObject)Instantiate(Resources.Load(path));
        if (parent != null)
        {
            clone.transform.parent = parent;
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        clone.transform.localPosition = localPosition;
        return clone;       
    }
    /// <summary>
    /// Fills a grid row by row with column items per row, x growing by itemWidth and y falling by
    /// itemHeight per row. Example: column 3, idx 4 gives addx 1 and addy 1. column must be
    /// non-zero.
    /// </summary>
    public static Vector3 GetListItemPosition(Vector3 originalPosition, int column, int idx, float itemWidth, float itemHeight)
    {
        float x = originalPosition.x;
        float y = originalPosition.y;
        float z = originalPosition.z;
        int addx = idx % column;
        int addy = idx / column;
        x = x + addx * itemWidth;
        y = y - itemHeight * addy;

        return new Vector3(x, y, z);
    }

    /// <summary>
    /// Intersects the ray from the camera drawing trans's layer, through the last NGUI touch, with
    /// the plane through trans facing its rotated back axis, and returns the hit in trans's local
    /// space.
    /// </summary>
    public static Vector3 getTouchPosition(Transform trans)
    {
        Plane playerPlane = new Plane(trans.rotation * Vector3.back, trans.position); 
        Ray ray = NGUITools.FindCameraForLayer(trans.gameObject.layer).ScreenPointToRay(UICamera.lastTouchPosition); 
        float hitdist = 0.0f; 
         
        playerPlane.Raycast(ray, out hitdist);
        Vector3 targetPoint = ray.GetPoint(hitdist);
        return trans.InverseTransformPoint(targetPoint);
    }

	/// <summary>
	/// balanceType 1, 2 and 3 set billingMoney, diamond and honorPoint; other types change nothing
	/// but still reach the refresh step.
	/// </summary>
	public static void ChangeUserBalance(BalanceInfo info)
	{
		if(info.balanceType == 1)
		{
			UserData.getInstance().getPlayerInfo().billingMoney = info.balance;
		}
		if(info.balanceType == 2)
        {
			UserData.getInstance().getPlayerInfo().diamond = info.balance;
		}
		if(info.balanceType == 3)
		{
			UserData.getInstance().getPlayerInfo().honorPoint = info.balance;
		}

		//什么情况下才需要刷新金钱数据? 屏幕当前在MainMenu上面
        if (Application.loadedLevelName == "MainMenuScene")
        {
            UnityEngine.Object[] objs = UnityEngine.Object.FindSceneObjectsOfType(typeof(MainMenuUI));
            if (objs.Length > 0)
            {
                ((MainMenuUI)objs[0]).refreshPlayerInfo();
            }
        }
	}

    /// <summary>
    /// quantity must be 1 to 10, as the index is quantity - 1; the list is rebuilt on every call.
    /// </summary>
    public static Color GetPlantBgColorByQuantity(int quantity)
    {
        List<Color> pcList = new List<Color>();
        pcList.Add(new Color(0.7490196f, 0.7490196f, 0.7490196f));
        pcList.Add(new Color(1f, 1f, 1f));
        pcList.Add(new Color(0.2f, 0.8f, 0.2f));
        pcList.Add(new Color(0f, 0.6f, 1f));
        pcList.Add(new Color(0.2f, 0.4f, 0.8f));
        pcList.Add(new Color(0.6f, 0.4f, 0.8f));
        pcList.Add(new Color(1f, 0f, 1f));
        pcList.Add(new Color(1f, 0f, 0f));
        pcList.Add(new Color(1f, 0.6f, 0f));
        pcList.Add(new Color(1f, 1f, 0f));

        return pcList[quantity - 1];
    }

	/// <summary>
	/// The destination name is stored before LoadingScene is requested, so it is in place when that
	/// scene starts.
	/// </summary>
	static void AsynLoadingScene(string newSceneName)
	{
		AsynLoadingSceneInfo.loadName = newSceneName;
		Application.LoadLevel("LoadingScene");
	}

    /// <summary>
    /// Ten qualities share five backgrounds: 1 uses BG_1, 2 to 4 BG_2, 5 to 7 BG_3, 8 and 9 BG_4,
    /// 10 BG_5; other values fall back to BG_1.
    /// </summary>
    public static string GetPlantBgQuantity(int quantity)
    {
        if (quantity == 1)
        {
            return "Quality_BG_1";
        }
        if (quantity == 2)
        {
            return "Quality_BG_2";
        }
        if (quantity == 3)
        {
            return "Quality_BG_2";
        }
        if (quantity == 4)
        {
            return "Quality_BG_2";
        }
        if (quantity == 5)
        {
            return "Quality_BG_3";
        }
        if (quantity == 6)
        {
            return "Quality_BG_3";
        }
        if (quantity == 7)
        {
            return "Quality_BG_3";
        }
        if (quantity == 8)
        {
            return "Quality_BG_4";
        }
        if (quantity == 9)
        {
            return "Quality_BG_4";
        }
        if (quantity == 10)
        {
            return "Quality_BG_5";
        }
        return "Quality_BG_1";
    }

    private static void InitQuality()
    {
        if (!isInitQuality)
        {
            isInitQuality = true;
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_1_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_2_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_3_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_4_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_5_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_6_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_7_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_8_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_9_NAME));
            qualityStrings.Add(StringInfo.getString(StringInfo.STR_QUALITY_LEVEL_10_NAME));
        }        
    }

    /// <summary>
    /// Out-of-range qualities fall back to quality 1. Example: quality 3 gives qualityColors[2],
    /// the third localized name, then "[-]".
    /// </summary>
    public static string GetPlantQualityTextByQuality(int quality)
    {
        InitQuality();
        if (quality >= 1 && quality <= 10)
        {
            return qualityColors[quality - 1] + qualityStrings[quality - 1] + "[-]";
        }
        else
        {
            return qualityColors[0] + qualityStrings[0] + "[-]";
        }
    }

    /// <summary>
    /// Only ids 1 and 2 produce text, each in its own colour tag and full-width brackets; other ids
    /// return an empty string.
    /// </summary>
    public static string GetInstanceMode(int modeId)
    { 
        string result = string.Empty;
        switch(modeId)
        {
            //没有评价的普通模式植物
            case 1: result = "[52d000]【" + StringInfo.getString(StringInfo.STR_INSTANCE_MODE_COMMON) + "】[-]"; break;
            //困难模式植物
            case 2: result = "[d40000]【" + StringInfo.getString(StringInfo.STR_INSTANCE_MODE_DIFFICULTY) + "】[-]"; break;
        }

        return result;
    }

    /// <summary>
    /// Icon numbers run opposite to the type ids: 1 gets Icon_Sort_2, 2 gets Icon_Sort_1, and any
    /// other value gets the type 1 icon.
    /// </summary>
    public static string GetAttackTypeIcon(int attackType)
    {
        if (attackType == 1)//远程
        {
            return "Icon_Sort_2";
        }
        else if (attackType == 2)//近战
        {
            return "Icon_Sort_1";
        }

        return "Icon_Sort_2";
    }

    private static void InitAttackType()
    {
        if (!isAttackTypeInit)
        {
            isAttackTypeInit = true;
            // Index 0 is returned for id 1: 1 is ranged and 2 melee, as GetAttackTypeIcon reads them.
            attackTypeStrings.Add(StringInfo.getString(StringInfo.STR_ATTACK_TYPE_FAR));
            attackTypeStrings.Add(StringInfo.getString(StringInfo.STR_ATTACK_TYPE_NEAR));
        }        
    }

    /// <summary>
    /// Unlike the quality lookup, an unknown id yields an empty string, not a fallback name.
    /// </summary>
    public static string GetPlantAttackTypeTextByAttackType(int attackTypeid)
    {
        InitAttackType();
        if (attackTypeid >= 1 && attackTypeid <= attackTypeStrings.Count)
        {
            return attackTypeStrings[attackTypeid - 1];
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Ids map to icon numbers out of order, such as 2 to Icon_Nature_03 and 4 to Icon_Nature_07;
    /// ids outside 1 to 8 use the family 1 icon.
    /// </summary>
    public static string GetPlantFamilyIcon(int family)
    {
        if (family == 1)
        {
            return "Icon_Nature_01";
        }
        if (family == 2)
        {
            return "Icon_Nature_03";
        }
        if (family == 3)
        {
            return "Icon_Nature_02";
        }
        if (family == 4)
        {
            return "Icon_Nature_07";
        }
        if (family == 5)
        {
            return "Icon_Nature_04";
        }
        if (family == 6)
        {
            return "Icon_Nature_06";
        }
        if (family == 7)
        {
            return "Icon_Nature_05";
        }
        if (family == 8)
        {
            return "Icon_Nature_08";
        }
        return "Icon_Nature_01";        
    }
           
    private static void InitFamily()
    {
        if (!isInitFamily)
        {
            isInitFamily = true;
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_1));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_2));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_3));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_4));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_5));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_6));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_7));
            familyStrings.Add(StringInfo.getString(StringInfo.STR_FAMILY_8));
        }
    }

    public static string GetPlantFamilyTextByFamily(int familyId)
    {
        InitFamily();
        if (familyId >= 1 && familyId <= familyStrings.Count)
        {
            return familyStrings[familyId - 1];
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Pads to two digits: 7 gives "07", 12 gives "12", and 100 or more keeps every digit.
    /// </summary>
    public static string GetXXFormat(long data)
    {
        if (data >= 10)
        {
            return string.Empty + data;
        }
        return "0" + data;
    }
    //hh:mm:ss显示，不足2位，前面补0
    public static string GetHHMMSS(long time)
    {
        // time is in milliseconds and division truncates, so under 1000 ms the result is empty.
        // Hours show only when a full hour remains. Example: 3 725 000 ms is 3725 s and 62 min,
        // giving "01:02:05"; 125 000 ms gives "02:05"; 9 000 ms gives "00:09".
        long timeSec = time/ 1000;
        if (timeSec > 0)
        {
            long minutes = timeSec / 60;
            if (minutes > 0)
            {
                long hours = minutes / 60;
                if (hours > 0)
                {
                    string hoursStr = GetXXFormat(hours);
                    string minutesStr = GetXXFormat(minutes % 60);
                    string secondStr = GetXXFormat(timeSec % 60);

                    return hoursStr + ":" + minutesStr + ":" + secondStr;
                }
                else
                {
                    string minutesStr = GetXXFormat(minutes);
                    string secondStr = GetXXFormat(timeSec % 60);

                    return minutesStr + ":" + secondStr;
                }
            }
            else
            { 
                return "00:" + GetXXFormat(timeSec);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Needs a child named Background and a BoxCollider on item; disabling the collider stops
    /// clicks, and nothing here re-enables it.
    /// </summary>
    public static void DisableImageButton(GameObject item)
    {
        GameObject backGroundGo = item.transform.FindChild("Background").gameObject;
        UISprite sprite = (UISprite)backGroundGo.GetComponent(typeof(UISprite));
        sprite.color = new Color(0.7f, 0.7f, 0.7f);
        item.GetComponent<BoxCollider>().enabled = false;

    }

    /// <summary>
    /// Layer positions are reset before either load request; in both branches, unused assets are
    /// then unloaded and a garbage collection is forced.
    /// </summary>
    public static void LoadNewLevel(string levelName)
    {
		LayerManager.getInstance().SetLayerPosToOrig();

        //MainMenuScene用异步加载，因为加载主界面需要加载很多资源
		if (levelName == "MainMenuScene")
		{
			AsynLoadingScene(levelName);
		}
        else
        {
            Application.LoadLevel(levelName);
        }

        Resources.UnloadUnusedAssets();
		System.GC.Collect();
    }

    /// <summary>
    /// One more team slot per ten levels: below 10 gives 2, 10 to 19 gives 3, 20 to 29 gives 4, and
    /// 30 and up gives 5. getNextTeamMaxNum repeats these thresholds.
    /// </summary>
    public static int getTeamMaxNum()
	{
        int playerLevel = UserData.getInstance().getPlayerInfo().level;
		if (playerLevel < 10)
		{
			return 2;
		}
		else if (playerLevel < 20)
		{
			return 3;
		}
		else if (playerLevel < 30)
		{
			return 4;
		}
		else
		{
			return 5;
		}
	}

	/// <summary>
	/// Returns {level that unlocks the next slot, slot count from then}; playerLevel 0 means the
	/// current player's level. From 30 up both entries are 0. Example: level 15 gives {20, 4}.
	/// </summary>
	public static int[] getNextTeamMaxNum(int playerLevel)
	{
		int[] result = new int[2];
		if (playerLevel == 0)
		{
            playerLevel = UserData.getInstance().getPlayerInfo().level;
		}
		
		int newLevel;
        int newCount;

        if (playerLevel < 10)
        {
            newLevel = 10;
            newCount = 3;
        }
        else if (playerLevel < 20)
        {
            newLevel = 20;
            newCount = 4;
        }
        else if (playerLevel < 30)
        {
            newLevel = 30;
            newCount = 5;
        }
        else
        {
            newLevel = 0;
            newCount = 0;
        }

        result[0] = newLevel;
        result[1] = newCount;

		return result;
	}

    /// <summary>
    /// From 100 000 up, shows the amount in ten-thousands with one truncated decimal and the
    /// localized unit. Example: 123 456 splits into 12 and 3456, giving "12.3"; 120 000 gives "12";
    /// 120 500 gives "12.0", since 500 / 1000 is 0.
    /// </summary>
    public static string getMoneyShowText(int money)
    {
        if (money >= 100000)//10w
        {
            int first = money / 10000;
            int second = money % 10000;

            if (second != 0)//有显示有余数
            {
                return first + "." + second / 1000 + StringInfo.getString(StringInfo.STR_TEN_THOUSAND);
            }
            else//无余数
            {
                return first + StringInfo.getString(StringInfo.STR_TEN_THOUSAND);
            }

        }
        else//否则直接显示
        {
            return money.ToString();
        }        
    }

    //还得计算字符串中，非英文字符的多少
    public static int GetTextLength(string text)
    {
        // Each character counts once, plus once more when Encoding.Default needs more than one
        // byte for it, so wide characters weigh two; results follow the platform's default
        // encoding.
        int length = text.Length;

        for (int i = 0; i < text.Length; i++)
        {
            string s = text.Substring(i, 1);

            int bytes = System.Text.Encoding.Default.GetBytes(s).Length;
            if (bytes != 1)
            {
                length++;
            }
        }
        return length;
    }

    /// <summary>
    /// Creates GameLogic from the prefab only when no active object has that name; the rename drops
    /// Unity's "(Clone)" suffix so later Find calls succeed.
    /// </summary>
    public static GameObject CreateGameLogic()
    {
        GameObject go = GameObject.Find("GameLogic");
        if (go == null)
        {
            Debug.Log("GameLogic not found,create one");
            go = (GameObject)Instantiate(Resources.Load("Prefab/Common/GameLogic/GameLogic"));
            go.name = "GameLogic";
            go.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        return go;
    }

	/// <summary>
	/// The waiting indicator is shown before sending and is not hidden here; the outcome arrives
	/// only through the two callbacks.
	/// </summary>
	public static void requestOrderId(int currentChargePrice,
	          NetworkManager.ResponseDelegate onNetworkResponse,
	          NetworkManager.SendFailDelegate onNetworkFail)
	{
		//send request
		Waiting.ShowWaiting();
		GetRechargeOrderIdReq req = new GetRechargeOrderIdReq();
		req.id = UserData.getInstance().getPlayerInfoId();
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.moneyType = (byte)PlatformData.getInstance().getMoneyType();
		req.requestAmount = currentChargePrice;

		NetworkManager.getInstance().sendRequest (NetConfig.GAME_SERVER_TAG,
		                                         MessageCodeConfig.GetRechargeOrderIdReq_Code,
		                                         req,                                         
		                                         onNetworkResponse,
		                                         onNetworkFail);
	}

}
