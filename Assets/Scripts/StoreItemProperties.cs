using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's item tables, base of the store screens and the weapon systems. Categories: 0 bows,
/// 1 armours, 2 spears, 3 catapults, 4 battle packs (kept by the store screen itself), 5 squads.
/// Item n of a category is Resources "TextFiles/PREFIX{n+1}": name, price, price type and, per
/// stat, one entry per upgrade level 0..5 ({"value", "price", "time", "gems"}); a stat an item
/// lacks reads 0. An item is owned when GlobalScript.purchasedWeaponValues marks it (the first of
/// each category from the start) or its purchase was saved in the prefs; its stats are read at
/// the upgrade levels GlobalScript keeps for it (equippedWeaponValues for the equipped item).
/// </summary>
public class StoreItemProperties : MonoBehaviour
{
	public const int BOW = 0, ARMOUR = 1, SPEAR = 2, CATAPULT = 3, SQUAD = 5;

	/// <summary>The category the store shows.</summary>
	public static int currentItem = 0;

	public static string[] statsSjson = { "FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health" };
	public static string[] statsSName = { "FIRE POWER", "RELOAD TIME", "QUIVER SIZE", "VISION TIME", "HEALTH" };
	public static string[] filenames = { "B", "Ar", "Sp", "Ca", "", "Sq" };

	static Dictionary<string, Hashtable> itemData = new Dictionary<string, Hashtable>();
	static int[] itemCounts;
	static float[,] maxValues;

	/// <summary>Per category and stat, the highest value of any item at any level (1 where none).</summary>
	public static float[,] itemPropertiesMaxValues
	{
		get
		{
			if (maxValues == null)
			{
				maxValues = new float[filenames.Length, statsSjson.Length];
				for (int c = 0; c < filenames.Length; c++)
				{
					for (int s = 0; s < statsSjson.Length; s++)
					{
						maxValues[c, s] = 1f;
						for (int i = 0; i < itemCount(c); i++)
						{
							ArrayList levels = getData(filenames[c] + (i + 1))[statsSjson[s]] as ArrayList;
							for (int j = 0; levels != null && j < levels.Count; j++)
								maxValues[c, s] = Mathf.Max(maxValues[c, s], levelValue(levels, j));
						}
					}
				}
			}
			return maxValues;
		}
	}

	public static Hashtable getItemProperties(int category, int item)
	{
		return getItemProperties(filenames[category] + (item + 1), statsSjson);
	}

	/// <summary>The item's name, price, type, filename, "p" (owned) and the stats asked for.</summary>
	public static Hashtable getItemProperties(string item, string[] stats)
	{
		int category, index;
		parseFilename(item, out category, out index);
		Hashtable data = getData(item);
		int[] levels = upgradeLevels(category, index);
		Hashtable props = new Hashtable();
		props["name"] = data["name"];
		props["price"] = data["price"];
		props["type"] = data["type"];
		props["filename"] = item;
		props["p"] = isPurchased(category, index);
		foreach (string stat in stats)
		{
			int s = Array.IndexOf(statsSjson, stat);
			props[stat] = getStatValue(item, stat, s < 0 ? 0 : levels[s]);
		}
		return props;
	}

	public static void setItemPurchased(string filename, bool purchased)
	{
		int category, item;
		parseFilename(filename, out category, out item);
		setItemPurchased(filename, purchased, category, item);
	}

	public static void setItemPurchased(string filename, bool purchased, int category, int item)
	{
		AppPrefsNew.SetBool(GlobalScript.playerId + filename + "P", purchased);
		int[] flags = purchaseFlags(category);
		if (item < flags.Length)
		{
			if (!purchased)
				flags[item] = 0;
			else if (flags[item] == 0)
				flags[item] = 1;
		}
	}

	/// <summary>
	/// What the upgrades from the item's level up to the first one meeting this level's
	/// recommendation cost (fire power, CSV column 5; health for armours, column 6).
	/// </summary>
	public static int getUpgradeCostOfRecm(int category, int item)
	{
		int s = category == ARMOUR ? 4 : 0;
		int required = Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][category == ARMOUR ? 6 : 5]);
		ArrayList levels = (ArrayList)getData(filenames[category] + (item + 1))[statsSjson[s]];
		int cost = 0;
		for (int j = upgradeLevels(category, item)[s] + 1; j < levels.Count && levelValue(levels, j - 1) < required; j++)
			cost += Convert.ToInt32(((Hashtable)levels[j])["price"]);
		return cost;
	}

	public static int itemCount(int category)
	{
		if (itemCounts == null)
		{
			itemCounts = new int[filenames.Length];
			for (int c = 0; c < filenames.Length; c++)
				while (filenames[c] != "" && Resources.Load("TextFiles/" + filenames[c] + (itemCounts[c] + 1), typeof(TextAsset)) != null)
					itemCounts[c]++;
		}
		return itemCounts[category];
	}

	/// <summary>GlobalScript's purchase row of the category (squads keep row 4).</summary>
	static int[] purchaseFlags(int category)
	{
		return GlobalScript.purchasedWeaponValues[category == SQUAD ? 4 : category];
	}

	public static bool isPurchased(int category, int item)
	{
		int[] flags = purchaseFlags(category);
		return (item < flags.Length && flags[item] > 0) || AppPrefsNew.GetBool(GlobalScript.playerId + filenames[category] + (item + 1) + "P");
	}

	/// <summary>The stat's value at the upgrade level (clamped to the levels there are); 0 if the item lacks it.</summary>
	protected static float getStatValue(string filename, string stat, int level)
	{
		ArrayList levels = getData(filename)[stat] as ArrayList;
		if (levels == null)
			return 0f;
		return levelValue(levels, Mathf.Clamp(level, 0, levels.Count - 1));
	}

	/// <summary>The first upgrade level at which the stat reaches the value, or -1.</summary>
	protected static int levelReaching(string filename, string stat, int value)
	{
		ArrayList levels = getData(filename)[stat] as ArrayList;
		for (int j = 0; levels != null && j < levels.Count; j++)
			if (levelValue(levels, j) >= value)
				return j;
		return -1;
	}

	protected static void fillPurchasedItems(int category, List<int> items)
	{
		items.Clear();
		for (int i = 0; i < itemCount(category); i++)
			if (isPurchased(category, i))
				items.Add(i);
	}

	/// <summary>
	/// Nothing (-1) when the equipped weapon's fire power meets the level's (CSV column 5); else the
	/// owned weapon that reaches it at the lowest upgrade level (Upgrade if it is the equipped one,
	/// Switch if not), else the first in the store that reaches it at all (Purchase).
	/// </summary>
	protected static WeaponRecomDetails recommendWeapon(int category, List<int> owned, int equipped, SinglePlayWeapon type)
	{
		WeaponRecomDetails details = new WeaponRecomDetails();
		details.weaponNum = -1;
		details.weaponType = type;
		string stat = statsSjson[0];
		int required = Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		if (!owned.Contains(equipped) || getStatValue(filenames[category] + (equipped + 1), stat, upgradeLevels(category, equipped)[0]) >= required)
			return details;
		int bestLevel = int.MaxValue;
		foreach (int item in owned)
		{
			int level = levelReaching(filenames[category] + (item + 1), stat, required);
			if (level >= 0 && level < bestLevel)
			{
				bestLevel = level;
				details.weaponNum = item;
			}
		}
		if (details.weaponNum == -1)
		{
			details.popUpType = RecomType.Purchase;
			for (int item = 0; item < itemCount(category) && details.weaponNum == -1; item++)
				if (levelReaching(filenames[category] + (item + 1), stat, required) >= 0)
					details.weaponNum = item;
		}
		else
		{
			details.popUpType = details.weaponNum == equipped ? RecomType.Upgrade : RecomType.Switch;
		}
		return details;
	}

	static Hashtable getData(string filename)
	{
		Hashtable data;
		if (!itemData.TryGetValue(filename, out data))
		{
			TextAsset text = (TextAsset)Resources.Load("TextFiles/" + filename, typeof(TextAsset));
			data = MiniJsonExtensions.hashtableFromJson(text.text);
			itemData[filename] = data;
		}
		return data;
	}

	static float levelValue(ArrayList levels, int level)
	{
		return Convert.ToSingle(((Hashtable)levels[level])["value"]);
	}

	static void parseFilename(string filename, out int category, out int item)
	{
		category = Array.FindIndex(filenames, f => f != "" && filename.StartsWith(f) && filename.Length > f.Length && char.IsDigit(filename[f.Length]));
		item = int.Parse(filename.Substring(filenames[category].Length)) - 1;
	}

	/// <summary>The item's upgrade level per stat as GlobalScript keeps them.</summary>
	static int[] upgradeLevels(int category, int item)
	{
		int[] levels = new int[statsSjson.Length];
		int[][] perItem;
		int equipped;
		itemTables(category, out perItem, out equipped);
		for (int s = 0; perItem != null && s < levels.Length; s++)
		{
			if (item == equipped)
				levels[s] = GlobalScript.equippedWeaponValues[category, s];
			else if (item < perItem.Length)
				levels[s] = perItem[item][s];
		}
		return levels;
	}

	// ---- The store screens' view of one item: its tables, its upgrade levels and its upgrade keys. ----

	/// <summary>The stats' icons; also the stats' part of the prefs keys of upgrades (see getPropertyString).</summary>
	public static string[] statsS = { "Damage", "Reload", "Quiver", "Vision", "Health" };
	/// <summary>A squad's stats (slots 0 and 1 of its tables): icons and names.</summary>
	public static string[] statsSS = { "Attack", "Defence", "", "", "" };
	public static string[] statsSquadName = { "ATTACK", "HEALTH", "", "", "" };
	public static string[] statsM = statsSName;
	/// <summary>The categories' part of the prefs keys of upgrades.</summary>
	static string[] upgradeKeys = { "Bo", "Ar", "Sp", "Ca", "", "Sq" };
	const int MAX_LEVEL = 5;

	/// <summary>The stats a screen shows.</summary>
	public int totalItems = 5;
	public UIProgressBar[] gunstats, gunGreen, gunRed;
	public UITextInstance[] statstext, statsdigit;
	public bool isRunning;

	/// <summary>The loaded item: per stat, its levels 0..5 ({"value", "price", "time", "gems"}).</summary>
	protected ArrayList[] itemPropertiesList;
	/// <summary>Per stat, the level bought (itemUpgradeLevels) and the level in use (itemUpgradeLevelsSelected).</summary>
	protected int[] itemUpgradeLevels, itemUpgradeLevelsSelected;
	protected string itemname, itempricetype;
	protected int itemprice;
	protected bool isItemPurchased, isItemLockable;
	protected ItemLock itemLock;

	protected void Start()
	{
		itemUpgradeLevels = new int[statsSjson.Length];
		itemUpgradeLevelsSelected = new int[statsSjson.Length];
	}

	/// <summary>The name of the stat for the category the store shows.</summary>
	protected string getItemName(int stat)
	{
		return currentItem == SQUAD ? statsSquadName[stat] : statsSName[stat];
	}

	/// <summary>Loads the item the category's showcase shows.</summary>
	protected void loadGunInfo(int category)
	{
		loadGunInfoEquipped(category, StoreItemsReferences.instance.itemShowCases[category].currentItem);
	}

	/// <summary>
	/// Loads an item: name, price, owned, lock, its tables (a stat it lacks has every level at 0),
	/// the level in use per stat as GlobalScript keeps it, and the level bought, kept in the prefs
	/// (key + "L"), never below the level in use.
	/// </summary>
	protected void loadGunInfoEquipped(int category, int item)
	{
		Hashtable data = getData(filenames[category] + (item + 1));
		itemname = data["name"].ToString();
		itemprice = Convert.ToInt32(data["price"]);
		itempricetype = data["type"].ToString();
		isItemPurchased = isPurchased(category, item);
		Hashtable lockData = data["lock"] as Hashtable;
		isItemLockable = lockData != null;
		if (isItemLockable)
		{
			itemLock.key = (ItemLockKeys)Enum.Parse(typeof(ItemLockKeys), lockData["key"].ToString());
			itemLock.value = lockData["value"];
		}
		itemPropertiesList = new ArrayList[statsSjson.Length];
		itemUpgradeLevelsSelected = upgradeLevels(category, item);
		itemUpgradeLevels = new int[statsSjson.Length];
		for (int s = 0; s < statsSjson.Length; s++)
		{
			itemPropertiesList[s] = data[statsSjson[s]] as ArrayList ?? zeroLevels();
			itemUpgradeLevels[s] = Mathf.Max(itemUpgradeLevelsSelected[s], AppPrefsNew.GetInt(GlobalScript.playerId + propertyString(category, item, s) + "L", 0));
		}
	}

	static ArrayList zeroLevels()
	{
		ArrayList levels = new ArrayList();
		for (int j = 0; j <= MAX_LEVEL; j++)
		{
			Hashtable level = new Hashtable();
			level["value"] = level["price"] = level["time"] = level["gems"] = 0.0;
			levels.Add(level);
		}
		return levels;
	}

	/// <summary>Marks the item the category's showcase shows as owned.</summary>
	protected void setItemPurchased(int category, bool purchased)
	{
		int item = StoreItemsReferences.instance.itemShowCases[category].currentItem;
		setItemPurchased(filenames[category] + (item + 1), purchased, category, item);
	}

	/// <summary>
	/// The prefs key part of a stat of the item the category's showcase shows: category, item index
	/// and stat ("Bo0Damage"). Its upgrade timer's id is kept under the player id + it + "U" + level.
	/// </summary>
	protected static string getPropertyString(int category, int stat)
	{
		return propertyString(category, StoreItemsReferences.instance.itemShowCases[category].currentItem, stat);
	}

	static string propertyString(int category, int item, int stat)
	{
		return upgradeKeys[category] + item + statsS[stat];
	}

	/// <summary>The id of the upgrade timer of the stat to the level, or -1.</summary>
	protected static int getUpgradeId(int category, int stat, int level)
	{
		return getUpgradeId(category, stat, "U" + level);
	}

	protected static int getUpgradeId(int category, int stat, string upgradeString)
	{
		return AppPrefsNew.GetInt(GlobalScript.playerId + getPropertyString(category, stat) + upgradeString, -1);
	}

	/// <summary>Keeps the upgrade just started (its timer id is in the prefs) across a restart.</summary>
	protected void saveGunUpgradeInfo(int category, int stat)
	{
		AppPrefsNew.Flush();
	}

	/// <summary>The stat's upgrade timer is TimerManager's; once it has run out, the shown upgrade screen completes it (upgradeComplete).</summary>
	protected void loadGunUgradeInfo(int category, int stat)
	{
	}

	/// <summary>
	/// An upgrade timer has run out: its level is bought (key + "L") and put in use, the timer's key
	/// is cleared and the upgrade-complete popup shows. Its CONTINUE takes the timer out of
	/// TimerManager and gives back the header's buttons, which a paid speed-up shut until then.
	/// </summary>
	public static void upgradeComplete(int id)
	{
		TimerInfo timer = TimerManager.instance.getTimer(id);
		int category = timer.currentItem, stat = timer.currentSelection;
		string key = GlobalScript.playerId + timer.datastring;
		AppPrefsNew.SetInt(key + "L", timer.value);
		AppPrefsNew.SetInt(key + timer.upgradingstring, -1);
		int item = int.Parse(timer.datastring.Substring(upgradeKeys[category].Length, timer.datastring.Length - upgradeKeys[category].Length - statsS[stat].Length));
		selectLevel(category, item, stat, timer.value);
		Hashtable info = getItemInfoFromDataString(timer.datastring, timer.value);
		NotificationScreenScript popup = ((GameObject)Instantiate(Resources.Load("Notification"))).GetComponent<NotificationScreenScript>();
		popup.notificationType = NotificationScreenTypes.UpgradeCompleteScreen;
		popup.infoPopup("UPGRADE COMPLETE", info["name"] + "\n" + info["upgradetext"] + " UPGRADED", delegate
		{
			TimerManager.instance.removeTimer(id);
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
		});
	}

	/// <summary>
	/// Puts the stat's selected level in use: in GlobalScript's tables (for the equipped item, its
	/// equipped row too) and in the prefs (key + "LS"), then saves.
	/// </summary>
	protected void saveGunUpgradeSelectedInfo(int category, int stat)
	{
		selectLevel(category, StoreItemsReferences.instance.itemShowCases[category].currentItem, stat, itemUpgradeLevelsSelected[stat]);
	}

	static void selectLevel(int category, int item, int stat, int level)
	{
		int[][] perItem;
		int equipped;
		itemTables(category, out perItem, out equipped);
		if (perItem != null && item < perItem.Length)
			perItem[item][stat] = level;
		if (item == equipped)
			GlobalScript.equippedWeaponValues[category, stat] = level;
		AppPrefsNew.SetInt(GlobalScript.playerId + propertyString(category, item, stat) + "LS", level);
		GlobalScript.savedata(false);
	}

	/// <summary>
	/// An upgrade timer's item and stat from its data string (see getPropertyString): the item's
	/// name, the stat's name and the gems the level costs to finish now; "Error" if it names none.
	/// </summary>
	public static Hashtable getItemInfoFromDataString(string datastring, int value)
	{
		Hashtable info = new Hashtable();
		for (int c = 0; c < upgradeKeys.Length; c++)
		{
			if (upgradeKeys[c] == "" || !datastring.StartsWith(upgradeKeys[c]))
				continue;
			string rest = datastring.Substring(upgradeKeys[c].Length);
			int digits = 0;
			while (digits < rest.Length && char.IsDigit(rest[digits]))
				digits++;
			int stat = Array.IndexOf(statsS, rest.Substring(digits));
			if (digits == 0 || stat < 0)
				continue;
			Hashtable data = getData(filenames[c] + (int.Parse(rest.Substring(0, digits)) + 1));
			ArrayList levels = data[statsSjson[stat]] as ArrayList ?? zeroLevels();
			info["name"] = data["name"];
			info["upgradetext"] = c == SQUAD ? statsSquadName[stat] : statsSName[stat];
			info["gems"] = ((Hashtable)levels[Mathf.Clamp(value, 0, levels.Count - 1)])["gems"];
			return info;
		}
		info["Error"] = "no item upgrade: " + datastring;
		return info;
	}

	static void itemTables(int category, out int[][] perItem, out int equipped)
	{
		switch (category)
		{
		case BOW: perItem = GlobalScript.purchasedBowValues; equipped = GlobalScript.selectionGridBowInt; break;
		case ARMOUR: perItem = GlobalScript.purchasedArmorValues; equipped = GlobalScript.selectionGridArmorInt; break;
		case SPEAR: perItem = GlobalScript.purchasedSpearValues; equipped = GlobalScript.selectionGridSpearInt; break;
		case CATAPULT: perItem = GlobalScript.purchasedCatValues; equipped = GlobalScript.selectionGridCatapultInt; break;
		case SQUAD: perItem = GlobalScript.purchasedSquadValues; equipped = GlobalScript.selectionGridSquadInt; break;
		default: perItem = null; equipped = -1; break;
		}
	}
}
