/*
 * Keeps the current sensitive-word tree for SMS text in a static field and rebuilds it from the
 * word table on a background thread. Readers can take BlackTree at any time. A rebuild fills a
 * separate tree and swaps the reference only when it is complete, so readers see the old tree or
 * the finished new one, not a partly filled one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Garroren.Model;
using LorbeTix.Data;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 短信敏感字词：由敏感字词表生成的敏感字词树
    /// </summary>
    class BlackWordsService
    {
        private static BlackWordsTree _blackTree = new BlackWordsTree();

        /// <summary>
        /// 敏感字词树
        /// </summary>
        public static BlackWordsTree BlackTree
        {
            get { return _blackTree; }
        }

        /// <summary>
        /// 在后台线程按敏感字词表重新生成敏感字词树
        /// </summary>
        public static void UpdateBlackWordsTree()
        {
            ThreadStart ts = () =>
            {
                try
                {
                    BlackWordsTree tree = new BlackWordsTree();
                    List<BlackWordsInfo> words = new Garroren.BLL.BlackWords().GetAll();
                    foreach (BlackWordsInfo info in words)
                    {
                        // Null or empty entries are skipped before they reach AddBlackWord.
                        if (!string.IsNullOrEmpty(info.BlackWord))
                        {
                            tree.AddBlackWord(info.BlackWord);
                        }
                    }
                    _blackTree = tree;
                }
                catch (Exception ex)
                {
                    // On failure the previous tree stays in place; the error is only logged.
                    Logger.Error("UpdateBlackWordsTree:", ex);
                }
            };
            // The thread is a background thread, so a pending rebuild does not keep the process
            // alive at exit. The method returns at once without waiting.
            new Thread(ts) { IsBackground = true }.Start();
        }

        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
