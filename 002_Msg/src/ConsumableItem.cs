/// <summary>
/// Holds one consumable's id, display texts and an opaque internal payload.
/// </summary>
public class ConsumableItem
{
    public int Id;
    public string DisplayName;
    public string DisplayPrice;
    
    // 内部使用のデータ
    public object InternalData;
}
