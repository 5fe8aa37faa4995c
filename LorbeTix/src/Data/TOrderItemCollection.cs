/*
 * Holds order items in a list exposed as item; the list starts empty, not null, and the setter
 * replaces it.
 */
using System.Collections.Generic;

namespace LorbeTix.Data
{
    public class TOrderItemCollection
    {
        private List<TOrderItemInfo> _item=new List<TOrderItemInfo>();

        public List<TOrderItemInfo> item
        {
            get { return _item; }
            set { _item = value; }
        }

    }

    
}
