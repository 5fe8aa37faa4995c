/*
 * Declares UpdateMDHandler, a delegate type that takes no arguments and returns nothing.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

using LorbeTix.Helper;

using Garroren.Utility;

namespace LorbeTix
{
    public delegate void UpdateMDHandler();
}
