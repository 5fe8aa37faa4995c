/*
 * Event-argument types that carry a shop's login record and a status text to download listeners.
 * The complete and error variants add no members of their own, so handlers tell the outcome apart
 * by type.
 */
using System;
using LorbeTix.Data;

namespace LorbeTix.Biz {
    public class DownloadEventArgs : EventArgs {
        public DownloadEventArgs() { }

        public DownloadEventArgs(LoginInfo shopInfo, string downloadStatus) {
            this.ShopInfo = shopInfo;
            this.DownloadStatus = downloadStatus;
        }
        /// <summary>
        /// 下载状态
        /// </summary>
        public string DownloadStatus { get; set; }
        public LoginInfo ShopInfo { get; set; }
    }

    public class DownloadCompleteEventArgs : DownloadEventArgs {
        /// <summary>
        /// Uses the parameterless base constructor and then sets both properties itself, which
        /// gives the same result as the two-argument base constructor.
        /// </summary>
        public DownloadCompleteEventArgs(LoginInfo shopInfo, string downloadStatus) {
            this.ShopInfo = shopInfo;
            this.DownloadStatus = downloadStatus;
        }
    }

    public class DownloadErrorEventArgs : DownloadEventArgs {
        public DownloadErrorEventArgs(LoginInfo shopInfo, string downloadStatus) : base(shopInfo,downloadStatus) { }
    }

}
