/*
 * Wraps a Top API trade so it can be marked as selected. The constructor copies, by reflection,
 * each public instance property that the source trade and this type share by name and type, then
 * clears the selection flag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LorbeTix.PaiPai
{
    [Serializable]
    public class MyTrade : Top.Api.Domain.Trade
    {
        const BindingFlags _flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty;

        public MyTrade(Top.Api.Domain.Trade trade)
        {
            Type sourceType = trade.GetType();
            Type myType = this.GetType();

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
                    // Only the types are compared here, so each shared property must be writable;
                    // SetValue throws ArgumentException for one without a setter.
                    if (temp.PropertyType == prop.PropertyType)
                    {
                        object value = prop.GetValue(trade, null);
                        temp.SetValue(this, value, null);
                    }
                }
            }

            // Cleared after the copy, so a new wrapper starts unselected even when the source is
            // an already selected MyTrade.
            this.IsSelected = false;
        }

        public bool IsSelected { get; set; }
    }
}
