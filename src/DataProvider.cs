/*
 * Builds the fixed catalogues of selectable items for each makeup, dress-up and background
 * category, with one static method per category. Each method creates a new ArrayList and fills it
 * with new BaseItem objects in id order. Callers such as GameManager.SetData therefore get
 * independent lists they can change without affecting later calls. Within one list every item
 * shares the same path string, ids run from "1" upward, and each name is a category prefix plus
 * that same number. The last two constructor arguments are false and 0 for every item.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Holds only static factory methods; the instance constructor does nothing, and no shown code
/// needs an instance.
/// </summary>
public class DataProvider
{
    public DataProvider()
    {
    }

    /// <summary>
    /// Returns eight items with ids "1" to "8" and names lips_1 to lips_8, under the path
    /// "MakeupView/Lipstick/Lips", one level below the lipstick list's path.
    /// </summary>
    public static ArrayList GetMakeupLipsDataList()
    {
        ArrayList listData = new ArrayList();
        // The list index is one less than the id: index 0 holds id "1" and name lips_1. Adding,
        // removing or reordering these lines shifts that mapping for any caller that reads items
        // by index.
        listData.Add(new BaseItem("1", "MakeupView/Lipstick/Lips", "lips_1", false, 0));

        listData.Add(new BaseItem("2", "MakeupView/Lipstick/Lips", "lips_2", false, 0));

        listData.Add(new BaseItem("3", "MakeupView/Lipstick/Lips", "lips_3", false, 0));

        listData.Add(new BaseItem("4", "MakeupView/Lipstick/Lips", "lips_4", false, 0));

        listData.Add(new BaseItem("5", "MakeupView/Lipstick/Lips", "lips_5", false, 0));

        listData.Add(new BaseItem("6", "MakeupView/Lipstick/Lips", "lips_6", false, 0));

        listData.Add(new BaseItem("7", "MakeupView/Lipstick/Lips", "lips_7", false, 0));

        listData.Add(new BaseItem("8", "MakeupView/Lipstick/Lips", "lips_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight items with ids "1" to "8" and names lipstick_1 to lipstick_8, all with the
    /// path "MakeupView/Lipstick". GameManager keeps this list in a field separate from the lips
    /// list.
    /// </summary>
    public static ArrayList GetMakeupLipstickDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "MakeupView/Lipstick", "lipstick_1", false, 0));

        listData.Add(new BaseItem("2", "MakeupView/Lipstick", "lipstick_2", false, 0));

        listData.Add(new BaseItem("3", "MakeupView/Lipstick", "lipstick_3", false, 0));

        listData.Add(new BaseItem("4", "MakeupView/Lipstick", "lipstick_4", false, 0));

        listData.Add(new BaseItem("5", "MakeupView/Lipstick", "lipstick_5", false, 0));

        listData.Add(new BaseItem("6", "MakeupView/Lipstick", "lipstick_6", false, 0));

        listData.Add(new BaseItem("7", "MakeupView/Lipstick", "lipstick_7", false, 0));

        listData.Add(new BaseItem("8", "MakeupView/Lipstick", "lipstick_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight cheek items with ids "1" to "8" and names cheekshade_1 to cheekshade_8, all
    /// under "MakeupView/CheekShade"; index 7 is the last valid index.
    /// </summary>
    public static ArrayList GetCheekShadeDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "MakeupView/CheekShade", "cheekshade_1", false, 0));

        listData.Add(new BaseItem("2", "MakeupView/CheekShade", "cheekshade_2", false, 0));

        listData.Add(new BaseItem("3", "MakeupView/CheekShade", "cheekshade_3", false, 0));

        listData.Add(new BaseItem("4", "MakeupView/CheekShade", "cheekshade_4", false, 0));

        listData.Add(new BaseItem("5", "MakeupView/CheekShade", "cheekshade_5", false, 0));

        listData.Add(new BaseItem("6", "MakeupView/CheekShade", "cheekshade_6", false, 0));

        listData.Add(new BaseItem("7", "MakeupView/CheekShade", "cheekshade_7", false, 0));

        listData.Add(new BaseItem("8", "MakeupView/CheekShade", "cheekshade_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight eye shade items with ids "1" to "8" and names eyeshade_1 to eyeshade_8, under
    /// "MakeupView/EyeShade", built the same way as the other makeup lists.
    /// </summary>
    public static ArrayList GetEyeShadeDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "MakeupView/EyeShade", "eyeshade_1", false, 0));

        listData.Add(new BaseItem("2", "MakeupView/EyeShade", "eyeshade_2", false, 0));

        listData.Add(new BaseItem("3", "MakeupView/EyeShade", "eyeshade_3", false, 0));

        listData.Add(new BaseItem("4", "MakeupView/EyeShade", "eyeshade_4", false, 0));

        listData.Add(new BaseItem("5", "MakeupView/EyeShade", "eyeshade_5", false, 0));

        listData.Add(new BaseItem("6", "MakeupView/EyeShade", "eyeshade_6", false, 0));

        listData.Add(new BaseItem("7", "MakeupView/EyeShade", "eyeshade_7", false, 0));

        listData.Add(new BaseItem("8", "MakeupView/EyeShade", "eyeshade_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight lens items with ids "1" to "8" and names eyelens_1 to eyelens_8, under
    /// "MakeupView/EyeLens"; this is the last makeup category before the DressupView paths begin.
    /// </summary>
    public static ArrayList GetEyeLensDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "MakeupView/EyeLens", "eyelens_1", false, 0));

        listData.Add(new BaseItem("2", "MakeupView/EyeLens", "eyelens_2", false, 0));

        listData.Add(new BaseItem("3", "MakeupView/EyeLens", "eyelens_3", false, 0));

        listData.Add(new BaseItem("4", "MakeupView/EyeLens", "eyelens_4", false, 0));

        listData.Add(new BaseItem("5", "MakeupView/EyeLens", "eyelens_5", false, 0));

        listData.Add(new BaseItem("6", "MakeupView/EyeLens", "eyelens_6", false, 0));

        listData.Add(new BaseItem("7", "MakeupView/EyeLens", "eyelens_7", false, 0));

        listData.Add(new BaseItem("8", "MakeupView/EyeLens", "eyelens_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight dress items with ids "1" to "8" and names dress_1 to dress_8. Unlike the
    /// makeup lists, these use the "DressupView/Dresses" path.
    /// </summary>
    public static ArrayList GetDressesDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "DressupView/Dresses", "dress_1", false, 0));

        listData.Add(new BaseItem("2", "DressupView/Dresses", "dress_2", false, 0));

        listData.Add(new BaseItem("3", "DressupView/Dresses", "dress_3", false, 0));

        listData.Add(new BaseItem("4", "DressupView/Dresses", "dress_4", false, 0));

        listData.Add(new BaseItem("5", "DressupView/Dresses", "dress_5", false, 0));

        listData.Add(new BaseItem("6", "DressupView/Dresses", "dress_6", false, 0));

        listData.Add(new BaseItem("7", "DressupView/Dresses", "dress_7", false, 0));

        listData.Add(new BaseItem("8", "DressupView/Dresses", "dress_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight items with ids "1" to "8" under "DressupView/Earrings". The name prefix is
    /// singular (earring_) while the path segment is plural.
    /// </summary>
    public static ArrayList GetEarringsDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "DressupView/Earrings", "earring_1", false, 0));

        listData.Add(new BaseItem("2", "DressupView/Earrings", "earring_2", false, 0));

        listData.Add(new BaseItem("3", "DressupView/Earrings", "earring_3", false, 0));

        listData.Add(new BaseItem("4", "DressupView/Earrings", "earring_4", false, 0));

        listData.Add(new BaseItem("5", "DressupView/Earrings", "earring_5", false, 0));

        listData.Add(new BaseItem("6", "DressupView/Earrings", "earring_6", false, 0));

        listData.Add(new BaseItem("7", "DressupView/Earrings", "earring_7", false, 0));

        listData.Add(new BaseItem("8", "DressupView/Earrings", "earring_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight items with ids "1" to "8" and names hair_1 to hair_8, under
    /// "DressupView/Hairs".
    /// </summary>
    public static ArrayList GetHairsDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "DressupView/Hairs", "hair_1", false, 0));

        listData.Add(new BaseItem("2", "DressupView/Hairs", "hair_2", false, 0));

        listData.Add(new BaseItem("3", "DressupView/Hairs", "hair_3", false, 0));

        listData.Add(new BaseItem("4", "DressupView/Hairs", "hair_4", false, 0));

        listData.Add(new BaseItem("5", "DressupView/Hairs", "hair_5", false, 0));

        listData.Add(new BaseItem("6", "DressupView/Hairs", "hair_6", false, 0));

        listData.Add(new BaseItem("7", "DressupView/Hairs", "hair_7", false, 0));

        listData.Add(new BaseItem("8", "DressupView/Hairs", "hair_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight items with ids "1" to "8" and names necklace_1 to necklace_8, under
    /// "DressupView/Necklace".
    /// </summary>
    public static ArrayList GetNecklaceDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "DressupView/Necklace", "necklace_1", false, 0));

        listData.Add(new BaseItem("2", "DressupView/Necklace", "necklace_2", false, 0));

        listData.Add(new BaseItem("3", "DressupView/Necklace", "necklace_3", false, 0));

        listData.Add(new BaseItem("4", "DressupView/Necklace", "necklace_4", false, 0));

        listData.Add(new BaseItem("5", "DressupView/Necklace", "necklace_5", false, 0));

        listData.Add(new BaseItem("6", "DressupView/Necklace", "necklace_6", false, 0));

        listData.Add(new BaseItem("7", "DressupView/Necklace", "necklace_7", false, 0));

        listData.Add(new BaseItem("8", "DressupView/Necklace", "necklace_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Returns eight items with ids "1" to "8" and names shoe_1 to shoe_8, under
    /// "DressupView/Shoes".
    /// </summary>
    public static ArrayList GetShoesDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "DressupView/Shoes", "shoe_1", false, 0));

        listData.Add(new BaseItem("2", "DressupView/Shoes", "shoe_2", false, 0));

        listData.Add(new BaseItem("3", "DressupView/Shoes", "shoe_3", false, 0));

        listData.Add(new BaseItem("4", "DressupView/Shoes", "shoe_4", false, 0));

        listData.Add(new BaseItem("5", "DressupView/Shoes", "shoe_5", false, 0));

        listData.Add(new BaseItem("6", "DressupView/Shoes", "shoe_6", false, 0));

        listData.Add(new BaseItem("7", "DressupView/Shoes", "shoe_7", false, 0));

        listData.Add(new BaseItem("8", "DressupView/Shoes", "shoe_8", false, 0));

        return listData;
    }

    /// <summary>
    /// Unlike every other list, this one has three items rather than eight: ids "1" to "3" under
    /// "PromNightView/Backgrounds". Its Count is 3, so any index above 2 is out of range.
    /// </summary>
    public static ArrayList GetBackgroundsDataList()
    {
        ArrayList listData = new ArrayList();
        listData.Add(new BaseItem("1", "PromNightView/Backgrounds", "background_1", false, 0));

        listData.Add(new BaseItem("2", "PromNightView/Backgrounds", "background_2", false, 0));

        listData.Add(new BaseItem("3", "PromNightView/Backgrounds", "background_3", false, 0));

        return listData;
    }
}
