namespace PublicModule
{
    /// <summary>
    /// 程序集动态加载的类型
    /// </summary>
    public enum AssemblyLoadType
    {
        Control,
        Form,
        Function
    }
}
