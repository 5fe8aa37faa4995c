/*
 * Carries one record of a message-sending rule for a shop: the rule id and name, how many members
 * were sent to, when, and what content was sent. The fields have no initial values, so the strings
 * are null and sendtime is DateTime.MinValue until they are set.
 */
using System;
using System.Xml.Serialization;

namespace Garroren.Model
{
    #region SaasStatRuleInfo
    /// <summary>
    /// Serializable lets the runtime's formatters write out the private backing fields directly.
    /// </summary>
    [Serializable]
    public class SaasStatRuleInfo
    {
        #region Model
        private long _saasstatshopid;
        private int _rule_id;
        private string _rule_name;
        private int _sendmembercount;
        private DateTime _sendtime;
        private string _sendcontent;
        /// <summary>
        /// A public parameterless constructor is what serializers such as XmlSerializer need to
        /// create an instance.
        /// </summary>
        public SaasStatRuleInfo()
        { }
        public long SaasStatShopId
        {
            set { _saasstatshopid = value; }
            get { return _saasstatshopid; }
        }
        public int rule_id
        {
            set { _rule_id = value; }
            get { return _rule_id; }
        }
        public string rule_name
        {
            set { _rule_name = value; }
            get { return _rule_name; }
        }
        public int sendmembercount
        {
            set { _sendmembercount = value; }
            get { return _sendmembercount; }
        }
        public DateTime sendtime
        {
            set { _sendtime = value; }
            get { return _sendtime; }
        }
        public string sendcontent
        {
            set { _sendcontent = value; }
            get { return _sendcontent; }
        }
        #endregion Model

    }
    #endregion
}
