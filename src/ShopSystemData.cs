/*
 * Shop table access through IData, as a lazily created singleton loaded from
 * "Data/ShopSystemData". The getters read columns by id. GetPrice parses Price as an
 * invariant-culture float. The content getters turn "id:num|id:num" text into GoodsStruct lists;
 * for example, "101:2|205:1" yields two entries. Both return null, not an empty list, when the
 * column is empty or "0". Malformed pairs make int.Parse or the index access throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class GoodsStruct : AbstractStruct {
    public int id { get; set; }
    public int num { get; set; }
}

/// <summary>
/// 商店
/// </summary>
public class ShopSystemData : IData {

    private static ShopSystemData instance;
	
	private ShopSystemData() {
        InitData("Data/ShopSystemData");
    }

    

	public static ShopSystemData Instance {
		get {
			if (instance == null) {
				instance = new ShopSystemData();
			}
			return instance;
		}
	}



    public void RefreshData()
    {
        InitData("Data/ShopSystemData");
    }

    public float GetPrice(int Id) {
        // A non-numeric or missing Price makes float.Parse throw, so use GetPriceString when only
        // the raw text is needed.
        return float.Parse(GetProperty("Price", Id), CultureInfo.InvariantCulture);
    }
    public string GetPriceString(int Id)
    {
        return GetProperty("Price", Id);

    }
    public List<GoodsStruct> GetPropContent(int Id)
    {
        string str = GetProperty("PropContent", Id);
        List<GoodsStruct> arr = new List<GoodsStruct>();
        if (string.IsNullOrEmpty(str) || str=="0")
        {
            return null;
        }
        string[] strArr = str.Split('|');
        for (int i = 0; i < strArr.Length; i++)
        {
            string[] con = strArr[i].Split(':');
            GoodsStruct gs=new GoodsStruct();
            gs.id=int.Parse(con[0]);
            gs.num=int.Parse(con[1]);
            arr.Add(gs);
        }
        return arr;
    }
    public string GetPriceLanguage(int Id)
    {
        return GetProperty("Explain", Id);
    }
    public List<GoodsStruct> GetMoneycontent(int Id)
    {
        string strMoney = GetProperty("Moneycontent", Id);
        List<GoodsStruct> arr = new List<GoodsStruct>();
        if (string.IsNullOrEmpty(strMoney) || strMoney == "0") 
        {
            return null;
        }
        string[] strArr = strMoney.Split('|');
        for (int i = 0; i < strArr.Length; i++)
        {
            string[] con = strArr[i].Split(':');
            GoodsStruct gs = new GoodsStruct();
            gs.id = int.Parse(con[0]);
            gs.num = int.Parse(con[1]);
            arr.Add(gs);
        }
        return arr;
    }
}
