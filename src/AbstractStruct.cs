/// <summary>
/// 数据结构基类
/// </summary>
public class AbstractStruct
{
}
