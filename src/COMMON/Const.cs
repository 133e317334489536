namespace PersonalTasks.COMMON
{
    /// <summary>
    /// 常量
    /// </summary>
    public class Const
    {
        // 未设置的整数字段
        public const int NullIntId = -1;
        // 未设置的长整数字段
        public const long NullLongId = -1;
        // 有效状态
        public const int Effective = 1;
        // 失效状态（已删除）
        public const int UnEffective = 0;
    }
}
