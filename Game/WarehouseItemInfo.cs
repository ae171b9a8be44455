/*
 * Plain data for one warehouse entry: name, icon id, count and coin amount.
 */
using UnityEngine;

public class WarehouseItemInfo {
    public string name;
    public int iconId;
    public int num;
    public int coin;
}
