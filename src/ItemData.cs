using UnityEngine;

/// <summary>
/// 道具数据
/// </summary>
public class ItemData : IData {
	
	/// <summary>
	/// Built lazily on first read of Instance; the private constructor keeps this the only way to
	/// get one.
	/// </summary>
	private static ItemData instance;
	
	private ItemData() {
		// The table loads here, so the first Instance access pays the load cost.
		InitData("Data/ItemData");
	}
	
	public static ItemData Instance {
		get {
			if (instance == null) {
				instance = new ItemData();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Reloads from the same resource path into this existing instance, so held references see the
	/// new values.
	/// </summary>
	public void RefreshData() {
		InitData("Data/ItemData");
	}
	
	/// <summary>
	/// ITEM的Id
	/// </summary>
	public string GetItemId(int Id) {
		return GetProperty("ItemId", Id);
	}
	
	/// <summary>
	/// 获取ITEM的类型
	/// </summary>
	public ItemType GetItemType(int Id) {
		// Enum.Parse throws if the cell text is not an ItemType member name; matching is
		// case-sensitive.
		return (ItemType)System.Enum.Parse(typeof(ItemType), GetProperty("ItemType", Id));
	}
	
	/// <summary>
	/// 编辑器用到的名字
	/// </summary>
	public string GetEditName(int Id) {
		return GetProperty("EditName", Id);
	}
	
	/// <summary>
	/// 预设名字
	/// </summary>
	public string GetPrefabName(int Id) {
		return GetProperty("PrefabName", Id);
	}
	
	/// <summary>
	/// 获取是否放在空的地方
	/// </summary>
	public bool GetIsSpace(int Id) {
		// bool.Parse accepts only "true" or "false" (any case, surrounding spaces allowed) and
		// throws on anything else.
		return bool.Parse(GetProperty("IsSpace", Id));
	}
	
	/// <summary>
	/// 预设类型
	/// </summary>
	public EditItemType GetPrefabType(int Id) {
		return (EditItemType)System.Enum.Parse(typeof(EditItemType), GetProperty("PrefabType", Id));
	}
	
	/// <summary>
	/// 获取增加的金币数
	/// </summary>
	public int GetAddCoin(int Id) {
		return int.Parse(GetProperty("AddCoin", Id));
	}
	
	/// <summary>
	/// 获取呢增加的分数
	/// </summary>
	public int GetAddScore(int Id) {
		return int.Parse(GetProperty("AddScore", Id));
	}
	
	/// <summary>
	/// 获取增加的能量
	/// </summary>
	public int GetAddPower(int Id) {
		return int.Parse(GetProperty("AddPower", Id));
	}
	
	/// <summary>
	/// 获取伤害
	/// </summary>
	public float GetHurtValue(int Id) {
		return float.Parse(GetProperty("HurtValue", Id), System.Globalization.CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// 获取碰撞体的生命
	/// </summary>
	public float GetHp(int Id) {
		return float.Parse(GetProperty("Hp", Id), System.Globalization.CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// 攻击
	/// </summary>
	public float GetAttack(int Id) {
		return float.Parse(GetProperty("Attack", Id), System.Globalization.CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// 音效
	/// </summary>
	public string GetSoundName(int Id) {
		return GetProperty("SoundName", Id);
	}
	
	/// <summary>
	/// 是否被击退
	/// </summary>
	public bool GetIsHitBack(int Id) {
		return bool.Parse(GetProperty("IsHitBack", Id));
	}
	
	/// <summary>
	/// 获取掉落数组ID
	/// </summary>
	/// <returns>The drop fruit arr.</returns>
	/// <param name="id">Identifier.</param>
	public string GetDropFruitArr(int id) {
		// Returned unsplit; callers must parse it.
		return GetProperty("DropFruitArr", id);
	}
	
	/// <summary>
	/// 获取掉落的概率
	/// </summary>
	/// <returns>The drop fruit rate arr.</returns>
	/// <param name="id">Identifier.</param>
	public string GetDropFruitRateArr(int id) {
		return GetProperty("DropFruitRateArr", id);
	}
	
	/// <summary>
	/// 掉落道具数组
	/// </summary>
	public string GetDropPropArr(int id) {
		return GetProperty("DropPropArr", id);
	}
	
	/// <summary>
	/// 获取掉落道具概率
	/// </summary>
	/// <returns>The drop prop rate arr.</returns>
	/// <param name="id">Identifier.</param>
	public string GetDropPropRateArr(int id) {
		return GetProperty("DropPropRateArr", id);
	}
}
