using System;
using System.Collections.Generic;
using System.Linq;

namespace LorbeTix.Data
{
    /// <summary>
    /// 敏感字词树
    /// </summary>
    public class BlackWordsTree
    {
        /// <summary>
        /// 敏感字词根
        /// </summary>
        private BlackWordsNode root = new BlackWordsNode(' ');

        /// <summary>
        /// 增加敏感字到敏感字词树
        /// </summary>
        /// <param name="word"></param>
        public void AddBlackWord(string word)
        {
            // An empty word adds nothing, adding a word twice reuses its nodes, and a null word
            // throws at word.Length.
            CreateBlackTree(this.root, word, 0);
        }

        private void CreateBlackTree(BlackWordsNode node, string word,int index)
        {
            //遍历到最后退出
            if (word.Length==index)
            {
                return;
            }
            char key = word[index];
            BlackWordsNode nextNode = null;
            if (node.NextNode.ContainsKey(key))
            {
                nextNode = node.NextNode[key];
            }
            else
            {
                nextNode = new BlackWordsNode(key);
                node.NextNode.Add(key, nextNode);
            }


            // Only the last character's node gets the word, e.g. adding "ab" sets Word on the 'b'
            // node while 'a' stays a prefix.
            if ((word.Length-1)==index)
            {
                nextNode.Word = word;
            }
            CreateBlackTree(node.NextNode[key], word, index+1);
        }

        /// <summary>
        /// 查询字符串中是否含有黑名单
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public List<string> SearchBlackWords(string content)
        {
            // Walks the tree from each start character and returns each found word once, in the order first
            // found, e.g. with "ab" in the tree, "xabyab" gives ["ab"]. Null content throws.
            List<string> retval = new List<string>();
            char[] chs = content.ToCharArray();
            BlackWordsNode node = this.root;
            for (int i = 0; i < chs.Length; i++)
            {
                node = this.root;
                for (int j = i; j < chs.Length && node.NextNode.ContainsKey(chs[j]); j++)
                {
                    node = node.NextNode[chs[j]];

                    if (node.IsWord)
                    {
                        if (!retval.Contains(node.Word))
                        {
                            retval.Add(node.Word);
                        }
                    }
                }
            }
            return retval;
        }
    }
}
