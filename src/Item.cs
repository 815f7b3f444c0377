/*
 * Holds one kind of item. Its id, name, description and icon type are fixed at construction, and
 * its count starts at zero and changes only through SetCount. The icon sprite is looked up from
 * ImgCtrl each time Image is read.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Item
{
    //コンストラクタ
    public Item(int id, string name, string description, ImgCtrl.IconTypes iType)
    {
        this.Id = id;
        this.Name = name;
        this.Description = description;
        this.imageType = iType;
        this.Count = 0;
    }
    #region アクセサ
    public int Id { get; protected set; }
    public string Name { get; protected set; }
    public string Description { get; protected set; }
    public ObscuredInt Count { get; protected set; }
    protected ImgCtrl.IconTypes imageType { get; set; }
    protected ColorCtrl.Color colorType { get; set; }
    public Sprite Image { get { return ImgCtrl.GetIcon(imageType); } }
    #endregion
    /// <summary>
    /// 個数を調整
    /// </summary>
    /// <param name="count"></param>
    public void SetCount(int count)
    {
        // Adds rather than assigns: the argument is a delta, so SetCount(3) on a count of 2 gives
        // 5, and a negative value lowers the count.
        this.Count += count;
    }
}
