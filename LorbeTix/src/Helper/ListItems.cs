/*
 * Small value holders that pair a key with a display name for use as combo box items.
 * IdNameListItem is keyed by an int and CodeNameListItem by a string. Both return Name from
 * ToString, so a list shows the name while the key travels with the item and can be read back from
 * the selection.
 */
using System.Windows.Forms;

namespace LorbeTix.Helper
{
    class IdNameListItem
    {
        private int _id;
        private string _name;

        public IdNameListItem(int id, string name)
        {
            _id = id;
            _name = name;
        }
        /// <summary>
        /// Id
        /// </summary>
        public int ID
        {
            set { this._id = value; }
            get { return _id; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            set { this._name = value; }
            get { return _name; }
        }

        /// <summary>
        /// The editor shows this text, and UIHelper.SelectByText(ComboBoxEdit) matches items by
        /// comparing it with the requested text, so changing Name changes both what is shown and
        /// what text lookups find.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    class CodeNameListItem
    {
        private string _code;
        private string _name;

        public CodeNameListItem(string code, string name)
        {
            _code = code;
            _name = name;
        }
        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            set { this._code = value; }
            get { return _code; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            set { this._name = value; }
            get { return _name; }
        }

        /// <summary>
        /// Same display rule as IdNameListItem: the list shows Name and the code stays hidden on
        /// the item.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
