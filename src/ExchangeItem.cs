/*
 * Holds one exchange offer and derives its live numbers from the purchase count kept by the Item
 * base: Val for the effect, NeedCount for the current price and IsMax for the cap. Description and
 * Icon feed the shop row, and SaveData produces the "id,count" pair that ExchangeManager joins and
 * parses.
 */
using UnityEngine;

public class ExchangeItem : Item
{
    public ExchangeItem(int id, Types type, NeedTypes needtype, string name, string description, int needCount, int needUpCount, int maxCount, int addVal, int baseVal, ImgCtrl.IconTypes iType) : base(id, string.Empty, string.Empty, iType)
    {
        Type = type;
        NeedType = needtype;
        this.name = name;
        this.description = description;
        this.maxCount = maxCount;
        this.needCount = needCount;
        this.needUpCount = needUpCount;
        this.baseVal = baseVal;
        AddVal = addVal;
    }


    private const char SD = ',';

    public enum Types { Item, Potion, Book, LoginCoin }
    public enum NeedTypes { BraveStone, LoginCoin }

    private int maxCount;
    private int needCount;
    private int needUpCount;
    private int baseVal;
    private string name;
    private string description;
    private string saveFormat = "{0},{1}";


    public NeedTypes NeedType { get; private set; }
    public Types Type { get; private set; }
    public int AddVal { get; private set; }
    /// <summary>
    /// Val grows linearly as baseVal + AddVal × Count. For example, base 50, step 1 and Count 3
    /// give 53.
    /// </summary>
    public int Val
    {
        get
        {
            return (baseVal + (AddVal * (int)Count));
        }
    }

    public int NeedCount
    {
        get
        {
            // The price is needCount + Count × needUpCount. With 10 and 10 at Count 2, the price
            // is 30.
            return (needCount) + ((int)Count * needUpCount);
        }
    }

    public bool IsMax
    {
        get
        {
            // A maxCount of 0 means no cap.
            if (maxCount == 0) return false;
            return maxCount <= (int)Count;
        }
    }

    public Sprite Icon
    {
        get
        {
            var spr = new Sprite();
            if( NeedType == NeedTypes.BraveStone)
            {
                spr = ImgCtrl.GetIcon(ImgCtrl.IconTypes.BraveStone);
            }
            else if (NeedType == NeedTypes.LoginCoin)
            {
                spr = ImgCtrl.GetIcon(ImgCtrl.IconTypes.LoginCoin);
            } 
            else
            {
                Debug.Log("未実装:" + NeedType.ToString());
            }
            return spr;
        }
    }

    public string Description
    {
        get
        {
            string desc = string.Empty;
            // For books, {0} is the name, {1} the per-purchase gain and {2} the total Val. For
            // potions, {1} is the current Val. For items and login offers, {1} is AddVal.
            if (Type == Types.Book)
            {
                desc = string.Format(description, name, AddVal, Val);
            }else if(Type == Types.Potion)
            {
                desc = string.Format(description, name, (baseVal + (AddVal * (int)Count)));
            }else if(Type == Types.Item || Type == Types.LoginCoin)
            {
                desc = string.Format(description, name, AddVal);
            }
            else
            {
                desc = description;
            }
            return desc;
        }
    }

    public string SaveData
    {
        get
        {
            // The comma in saveFormat is the separator ExchangeManager splits each entry on, so
            // the two must change together.
            return string.Format(saveFormat, Id, Count);
        }
    }
}
