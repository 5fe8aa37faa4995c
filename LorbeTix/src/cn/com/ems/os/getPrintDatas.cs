using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LorbeTix.cn.com.ems.os
{
    /// <summary>
    /// EMS 大客户打单 Web 服务 getPrintDatas 的 SOAP 客户端，地址取自设置 LorbeTix_cn_com_ems_os_getPrintDatas
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "getPrintDatasHttpSoap11Binding", Namespace = "http://os.ems.com.cn")]
    public partial class getPrintDatas : SoapHttpClientProtocol
    {
        public getPrintDatas()
        {
            this.Url = global::LorbeTix.Properties.Settings.Default.LorbeTix_cn_com_ems_os_getPrintDatas;
        }

        /// <summary>
        /// 提交打印数据，返回 Base64 编码的结果 XML
        /// </summary>
        [SoapDocumentMethodAttribute("urn:printEMSDatas", RequestNamespace = "http://os.ems.com.cn", ResponseNamespace = "http://os.ems.com.cn", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable = true)]
        public string printEMSDatas([System.Xml.Serialization.XmlElementAttribute(IsNullable = true)] string xmlStr)
        {
            object[] results = this.Invoke("printEMSDatas", new object[] { xmlStr });
            return ((string)(results[0]));
        }

        /// <summary>
        /// 按大客户数据编号查询打印数据，返回 Base64 编码的结果 XML
        /// </summary>
        [SoapDocumentMethodAttribute("urn:qryEMSDataById", RequestNamespace = "http://os.ems.com.cn", ResponseNamespace = "http://os.ems.com.cn", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable = true)]
        public string qryEMSDataById([System.Xml.Serialization.XmlElementAttribute(IsNullable = true)] string xmlStr)
        {
            object[] results = this.Invoke("qryEMSDataById", new object[] { xmlStr });
            return ((string)(results[0]));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class getBillNoByDsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getBillNoByDsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class getBillNoBySysCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getBillNoBySysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
