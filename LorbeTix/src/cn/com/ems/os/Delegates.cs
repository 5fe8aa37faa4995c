namespace LorbeTix.cn.com.ems.os
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getBillNoByDsCompletedEventHandler(object sender, getBillNoByDsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getBillNoBySysCompletedEventHandler(object sender, getBillNoBySysCompletedEventArgs e);
}
