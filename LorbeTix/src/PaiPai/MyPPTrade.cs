/*
 * Wraps a PaiPai deal for display. The constructor copies, by reflection, each public instance
 * property that the source deal and this type share by name and type. It then starts the object
 * unselected and stores the given title. The two rating flags read the deal's rate state on demand
 * and are never stored.
 */
using System;
using System.Collections.Generic;
using PaiPaiSdk.Domain;
using System.Reflection;

namespace LorbeTix.PaiPai
{
    [Serializable]
    public class MyPPTrade : Deal
    {
        const BindingFlags _flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty;

        public MyPPTrade(Deal trade, string title)
        {
            Type sourceType = trade.GetType();
            Type myType = this.GetType();

            // Keyed by property name. Add throws ArgumentException if the source type exposes two
            // public properties with the same name.
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            PropertyInfo[] props = sourceType.GetProperties(_flags);
            foreach (PropertyInfo prop in props)
            {
                dic.Add(prop.Name, prop);
            }

            props = myType.GetProperties(_flags);
            foreach (PropertyInfo prop in props)
            {
                if (dic.ContainsKey(prop.Name))
                {
                    PropertyInfo temp = dic[prop.Name];
                    // A property is skipped if its type differs or the source property has no
                    // setter. The value is read from trade through this type's PropertyInfo and
                    // written to this through the source's PropertyInfo, which works when both
                    // describe the same inherited Deal property.
                    if (temp.PropertyType == prop.PropertyType && temp.CanWrite)
                    {
                        object value = prop.GetValue(trade, null);
                        temp.SetValue(this, value, null);
                    }
                }
            }

            // Set after the copy, so a source that already carries these properties cannot carry
            // its selection or title over.
            this.IsSelected = false;
            this.Title = title;
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 交易标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 是否买家评价
        /// </summary>
        public bool IsBuyerRate
        {
            // True when the state says the buyer has rated. A null state gives false.
            get { return this.DealRateState != null && this.DealRateState.Contains("BUYER_DONE"); }
        }

        /// <summary>
        /// 是否卖家评价
        /// </summary>
        public bool IsSellerRate
        {
            // True when the state says the seller has rated. A null state gives false.
            get { return this.DealRateState != null && this.DealRateState.Contains("SELLER_DONE"); }
        }
    }

       
}
