/// <summary>
/// 生成物类型: the items that monsters drop, by prop id.
/// </summary>
public static class CreateMaterialType
{
    public const int DropCoin = PlayerData.GOLD_ID;
}
