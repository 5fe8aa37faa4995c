/*
 * One node of a character tree: children are keyed by their next character, and Word holds the
 * full word only where an added word ends.
 */
using System.Collections.Generic;

namespace LorbeTix.Data
{
    public class BlackWordsNode
    {
        private Dictionary<char, BlackWordsNode> nextNode=new Dictionary<char,BlackWordsNode>();

        public BlackWordsNode(char key)
        {
            this.Key = key;
        }

        public char Key { get; set; }

        public Dictionary<char,BlackWordsNode> NextNode
        {
            get { return nextNode; }
            set { nextNode = value; }
        }

        public string Word { get; set; }

        /// <summary>
        /// 该node是否终止node，是否有值
        /// </summary>
        public bool IsWord
        {
            // A null Word marks a node that only lies on the path to longer words.
            get { return Word != null; }
        }

    }
}
