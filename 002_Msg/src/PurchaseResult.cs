using System.Collections.Generic;


public class PurchaseResult
{
    /// <summary>
    /// 課金結果状態
    /// </summary>
    public PurchaseResultState ResutState = PurchaseResultState.Empty;

    /// <summary>
    /// 購入したitemのitemid
    /// </summary>
    public List<string> PurchaseItemNames = new List<string>();
}
