/*
 * Holds one shop item's id, lock state and price, and builds two image paths from baseName and
 * imageName.
 */
using UnityEngine;

public class BaseItem
{
    public string id;
    public string baseName;
    public string imageName;

    public bool isLocked;
    public int price;

    public BaseItem()
    {
    }

    public BaseItem(string id, string baseName, string imageName, bool isLocked, int price)
    {
        this.id = id;
        this.baseName = baseName;
        this.imageName = imageName;
        this.isLocked = isLocked;
        this.price = price;
    }

    /// <summary>
    /// For baseName "hair" and imageName "h1" this gives "GridItems/hair/h1"; getInGameImageName
    /// gives "hair/h1".
    /// </summary>
    public virtual string getGridImagePath()
    {
        return "GridItems/" + baseName + "/" + imageName;
    }

    public virtual string getInGameImageName()
    {
        return this.baseName + "/" + this.imageName;
    }
}
