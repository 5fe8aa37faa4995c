namespace LorbeTix.Biz {
    /// <summary>
    /// Result of one operation: success flag and a message.
    /// </summary>
    class ExecResult {
        /// <summary>
        /// 是否执行成功
        /// </summary>
        public bool IsSucc {
            get;
            set;
        }

        /// <summary>
        /// 执行结果描述
        /// </summary>
        public string Msg {
            get;
            set;
        }
    }
}
