namespace LorbeTix.Biz
{
    /// <summary>
    /// 以 JSON 提交单个值时的包装，例如 {"value":123}
    /// </summary>
    class cs<T>
    {
        public cs(T value)
        {
            this.value = value;
        }

        public T value { get; set; }
    }
}
