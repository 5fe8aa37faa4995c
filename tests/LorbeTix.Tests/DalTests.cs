/*
 * Integration tests for the data-access classes, run against a real database that is rebuilt once
 * for the whole "Database" collection rather than once per test. FreshDatabase deletes the "data",
 * "region" and "reachable" files under SysConfig.DataRootPath and then has DbUpdater build them
 * again, so every run starts from the schema and its seeded rows. All tests then share that one
 * database, so most of them key their rows with NewNo to keep from seeing each other's data. Each
 * test writes rows through a BLL class, reads them back (often through a second lookup path),
 * changes them and checks the result. Some tests go on to delete the rows and check that linked
 * rows went with them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using SoldaRia;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>Builds the program's databases from nothing with DbUpdater, once for the collection.</summary>
    public class FreshDatabase
    {
        /// <summary>
        /// xUnit builds this fixture once, before the first test of the collection, because
        /// DatabaseCollection lists it as an ICollectionFixture. File.Delete does not throw when a
        /// file is already missing, so a first run on a clean folder works too. SetupVC and then
        /// UpdateAcccessDb are called in this order on one updater.
        /// </summary>
        public FreshDatabase()
        {
            foreach (string name in new[] { "data", "region", "reachable" })
            {
                File.Delete(Path.Combine(SysConfig.DataRootPath, name));
            }
            DbUpdater updater = new DbUpdater();
            updater.SetupVC();
            updater.UpdateAcccessDb();
        }
    }

    /// <summary>
    /// The string here must match the one in [Collection("Database")] on each test class, or that
    /// class gets no shared fixture. Tests inside one xUnit collection run one after another, not
    /// in parallel.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<FreshDatabase> { }

    [Collection("Database")]
    public class DalTests
    {
        /// <summary>
        /// A per-run counter that NewNo appends, so two calls within the same clock tick still give
        /// different numbers.
        /// </summary>
        private static int _seq;

        private static string NewNo()
        {
            // Example: at Ticks 100 with _seq at 2, this gives "T100_3". The result serves as a
            // trade number, shop ident, caption or file name wherever a test needs a key that no
            // other test uses.
            return "T" + DateTime.Now.Ticks + "_" + (++_seq);
        }

        /// <summary>
        /// Every date is set to now, and the money fields are fixed (PostFee 10, GoodsMoney 88.5).
        /// Tests find the trade again by ("TaoBao", shopIdent, TradeNo), which is why ShopType
        /// stays "TaoBao".
        /// </summary>
        private static TradeInfo NewTrade(string shopIdent, string state)
        {
            return new TradeInfo
            {
                TradeNo = NewNo(), ShopType = "TaoBao", ShopIdent = shopIdent, BuyerIdent = "buyer1", BuyerName = "张三",
                ReceiverMobile = "13800000000", State = state, CreateTime = DateTime.Now, LastUpdateTime = DateTime.Now,
                EndTime = DateTime.Now, PayTime = DateTime.Now, ConsignTime = DateTime.Now, PostFee = 10, GoodsMoney = 88.5
            };
        }

        /// <summary>
        /// The order is linked through the id that Trade.Add returns, and its OrderNo is TradeNo +
        /// "-1". The trade test reads the order back under that OrderNo, and it expects SellCode
        /// "SC1" and StockAttr "红色" to appear on the listed trade.
        /// </summary>
        private static int AddTradeWithOrder(TradeInfo trade, string itemCode)
        {
            int tradeId = new Trade().Add(trade);
            new Order().Add(new OrderInfo { TradeId = tradeId, OrderNo = trade.TradeNo + "-1", ItemCode = itemCode, SellCode = "SC1", StockAttr = "红色", ItemName = "衬衫", DealPrice = 88.5, DealCount = 2 });
            return tradeId;
        }

        [Fact]
        public void Trade_AddFindUpdateListDelete()
        {
            Trade bll = new Trade();
            TradeInfo trade = NewTrade("shopA", "WAIT_SELLER_SEND_GOODS");
            int tradeId = AddTradeWithOrder(trade, "I1");
            Assert.True(tradeId > 0);

            TradeInfo found = bll.GetByTradeNo("TaoBao", "shopA", trade.TradeNo);
            Assert.Equal(tradeId, found.TradeId);
            Assert.Equal(88.5, found.GoodsMoney);
            // Visible is never set in NewTrade, so this checks that a newly added trade comes back
            // visible by default.
            Assert.True(found.Visible);

            found.SellerRemark = "尽快发货";
            bll.Update(found);
            Assert.Equal("尽快发货", bll.GetModel(tradeId).SellerRemark);

            // GetModelList takes a raw SQL filter. The trade it returns is expected to carry its
            // order's SellCode and StockAttr as GoodsSellCode and GoodsAttr.
            TradeInfo listed = bll.GetModelList(string.Format("[TradeId] = {0}", tradeId)).Single();
            Assert.Equal("SC1", listed.GoodsSellCode);
            Assert.Equal("红色", listed.GoodsAttr);
            Assert.Equal("衬衫", new Order().GetBy(tradeId, trade.TradeNo + "-1").ItemName);

            // Deleting the trade is expected to remove its order rows as well, as the last
            // assertion checks.
            bll.Delete(tradeId);
            Assert.Null(bll.GetModel(tradeId));
            Assert.Empty(new Order().GetModelList("TradeId = " + tradeId));
        }

        [Fact]
        public void Trade_CleanWorkingTrades_MovesFinishedTradesToHistory()
        {
            // Only this test uses "shopH", so the history count below can be exact. It adds one
            // finished trade and one trade still waiting to ship.
            TradeInfo finished = NewTrade("shopH", "TRADE_FINISHED");
            int tradeId = AddTradeWithOrder(finished, "I2");
            int waitingId = AddTradeWithOrder(NewTrade("shopH", "WAIT_SELLER_SEND_GOODS"), "I3");

            // The test expects this call to move the TRADE_FINISHED trade, together with its
            // order, into the history tables under the same TradeId, and to leave the waiting
            // trade where it is.
            new Trade().CleanWorkingTrades(false);

            Assert.Null(new Trade().GetModel(tradeId));
            Assert.NotNull(new Trade().GetModel(waitingId));
            TradeHistory history = new TradeHistory();
            Assert.Contains(history.GetListByShopIdentAndType("shopH", "TaoBao"), o => o.TradeNo == finished.TradeNo);
            // A count of 1 shows that only the finished trade was moved; the waiting shopH trade
            // stays in the working table.
            Assert.Equal(1, history.GetTradeCountByShopIdentAndType("shopH", "TaoBao"));
            Assert.Equal("衬衫", new OrderHistory().GetTradeDetailsByTradeId(tradeId).Single().ItemName);

            // The cutoff is one minute in the future, so the trade moved a moment ago falls before
            // it and is expected to be cleared.
            history.ClearHistoryTrades(DateTime.Now.AddMinutes(1));
            Assert.Equal(0, history.GetTradeCountByShopIdentAndType("shopH", "TaoBao"));
        }

        [Fact]
        public void Shop_AddFindUpdateDelete()
        {
            Shop bll = new Shop();
            string ident = NewNo();
            // The value 123456789012 is larger than Int32 allows, so it checks that SellerId
            // round-trips without being cut down.
            int shopId = bll.Add(new ShopInfo { ShopType = "PaiPai", ShopIdent = ident, ShopName = "小店", FilterOrderTaker = true, CreateTime = DateTime.Today, SellerId = 123456789012 });
            ShopInfo shop = bll.GetBy("PaiPai", ident);
            Assert.Equal(shopId, shop.ShopId);
            Assert.True(shop.FilterOrderTaker);
            Assert.Equal(123456789012, shop.SellerId);

            shop.SenderName = "李四";
            bll.Update(shop);
            Assert.Equal("李四", bll.GetModel(shopId).SenderName);

            bll.Delete(shopId);
            Assert.Null(bll.GetBy("PaiPai", ident));
        }

        [Fact]
        public void SMSTemplate_NewDefaultReplacesOldDefault()
        {
            SMSTemplate bll = new SMSTemplate();
            // Both templates are saved as the shipping default. The assertions expect the second
            // Add to take the default flag away from the first.
            int first = bll.Add(new SMSTemplateInfo { Caption = "发货1", Type = (int)SMSType.Shipping, Content = "亲，已发货", IsDefault = true });
            int second = bll.Add(new SMSTemplateInfo { Caption = "发货2", Type = (int)SMSType.Shipping, Content = "亲，宝贝已发出", IsDefault = true });

            Assert.Equal(second, bll.GetDefaultTemplate((int)SMSType.Shipping).SMSTemplateId);
            Assert.False(bll.GetModel(first).IsDefault);
            Assert.True(bll.Exists("发货1", (int)SMSType.Shipping));

            SMSTemplateInfo model = bll.GetModel(first);
            model.Content = "新内容";
            // Turning IsDefault back on for the first template through Update is expected to make
            // it the default again. That is why GetDefaultTemplate then returns its new content.
            model.IsDefault = true;
            bll.Update(model);
            Assert.Equal("新内容", bll.GetDefaultTemplate((int)SMSType.Shipping).Content);

            // Delete reports success as a bool, and Exists(id) afterwards must be false.
            Assert.True(bll.Delete(second));
            Assert.False(bll.Exists(second));
        }

        [Fact]
        public void Rules_InsertFindUpdateDelete()
        {
            Rules bll = new Rules();
            RulesInfo rule = new RulesInfo { ProvinceName = "浙江省", CityName = "杭州市", AreaName = "西湖区", SurfaceName = "申通", Priority = 1 };
            // Insert, Update and Delete on Rules return the number of rows they affected, so 1
            // means exactly one rule.
            Assert.Equal(1, bll.Insert(rule));

            RulesInfo found = bll.GetList("浙江省", "杭州市", "西湖区").Single();
            Assert.Equal("申通", found.SurfaceName);
            found.NoSendAdd = "景区";
            Assert.Equal(1, bll.Update(found));
            Assert.Equal("景区", bll.GetBy("浙江省", "杭州市", "西湖区", "申通").NoSendAdd);

            // Delete by province, city and area alone removes every carrier's rule for that area.
            // Here that is exactly the one rule inserted above.
            Assert.Equal(1, bll.Delete("浙江省", "杭州市", "西湖区"));
            Assert.Empty(bll.GetList("浙江省", "杭州市", "西湖区"));
        }

        [Fact]
        public void DeliveryBillSetting_InsertFindUpdate()
        {
            DeliveryBillSetting bll = new DeliveryBillSetting();
            string ident = NewNo();
            // Before the insert, the lookup must give null rather than a default object.
            Assert.Null(bll.GetModel("TaoBao", ident));
            // The inserted setting names no shop type and no print mode. The reads below expect it
            // to be found under "TaoBao" and to come back with PrintMode "Advance" as defaults.
            Assert.Equal(1, bll.Insert(new DeliveryBillSettingInfo { ShopIdent = ident, PageWidth = "24" }));

            DeliveryBillSettingInfo setting = bll.GetModel("TaoBao", ident);
            Assert.Equal("24", setting.PageWidth);
            Assert.Equal("Advance", setting.PrintMode);
            setting.PrintBarcode = "Y";
            Assert.Equal(1, bll.Update(setting));
            Assert.Equal("Y", bll.GetModel("TaoBao", ident).PrintBarcode);
        }

        [Fact]
        public void ShippingSetting_InsertFindUpdate()
        {
            ShippingSetting bll = new ShippingSetting();
            string ident = NewNo();
            Assert.Equal(1, bll.InsertModel(new ShippingSettingInfo { ShopType = "TaoBao", ShopIdent = ident, OrderNum = true, TitleSize = 18 }));
            ShippingSettingInfo setting = bll.GetModel("TaoBao", ident);
            Assert.True(setting.OrderNum);
            // QRCode was left unset, so it is expected to come back false.
            Assert.False(setting.QRCode);
            Assert.Equal(18, setting.TitleSize);

            setting.QRCode = true;
            Assert.Equal(1, bll.UpdateModel(setting));
            Assert.True(bll.GetModel("TaoBao", ident).QRCode);
        }

        [Fact]
        public void SMSent_RecordsAreListedWithTheirTrades()
        {
            TradeInfo trade = NewTrade("shopS", "WAIT_SELLER_SEND_GOODS");
            int tradeId = new Trade().Add(trade);
            // Add returns the new send id as a long, and the link rows below refer to that id.
            long sendId = new SMSent().Add(new SMSentInfo { Type = (int)SMSType.Shipping, RecName = "张三", RecMobile = "13800000000", Content = "已发货", SendTime = DateTime.Now, GroupLogId = -1 });
            // The link ties the send record to the trade by shop type, shop ident and TradeNo, not
            // by TradeId.
            Assert.True(new SMSentTrade().Add(new List<SMSentTradeInfo> { new SMSentTradeInfo { SendId = sendId, ShopType = "TaoBao", ShopIdent = "shopS", TradeNo = trade.TradeNo } }));

            Assert.Equal(trade.TradeNo, new SMSentTrade().GetBy(sendId).Single().TradeNo);
            SMSentInfo sent = new SMSent().GetByType((int)SMSType.Shipping).First(o => o.SendId == sendId);
            // ShopIdent was never set on the send record. It is expected to come from the linked
            // trade.
            Assert.Equal("shopS", sent.ShopIdent);
            // SendSMSTimes on the listed trade is expected to count the send records linked to it;
            // here that is one.
            Assert.Equal(1, new Trade().GetModelList(string.Format("[TradeId] = {0}", tradeId)).Single().SendSMSTimes);
        }

        [Fact]
        public void AppConfig_SeededKeysAndSetConfig()
        {
            AppConfig bll = new AppConfig();
            // This key is expected to be seeded with "N" when FreshDatabase builds the database.
            Assert.Equal("N", bll.GetByKey("__KDS.AutoNewline__").CValue);

            string shop = NewNo();
            // Setting the same key for the same shop twice must overwrite the value. Assert.Single
            // then checks that no second row was created for that shop.
            bll.SetConfig("FHS.BillTitle", "发货单", "TaoBao", shop);
            bll.SetConfig("FHS.BillTitle", "出库单", "TaoBao", shop);
            Assert.Equal("出库单", bll.GetByKey("FHS.BillTitle", "TaoBao", shop).CValue);
            Assert.Single(bll.GetModelList(string.Format("[ShopIdent] = '{0}'", shop)));
        }

        [Fact]
        public void UserKDForms_DefaultPrinterAndTemplates()
        {
            UserKDForms bll = new UserKDForms();
            // The database build is expected to seed a printer form named "Default".
            Assert.Equal("Default", bll.GetDefaultPrinter().FormName);

            string name = NewNo();
            // The test relies on a seeded courier with TBCode "SF"; First throws if there is none.
            DlyCorpInfo corp = new DlyCorp().GetAll().First(o => o.TBCode == "SF");
            Assert.Equal(1, bll.Insert(new UserKDFormsInfo { FormName = name, PrinterName = "PDF", DlyCorpId = corp.CorpId, MatchKeyword = "顺丰" }));
            Assert.Equal("SF", bll.GetDlyByName(name).DlyCorpTBCode);
            Assert.Contains(bll.GetList(), o => o.FormName == name);

            // Delete only marks the form as deleted. GetList no longer shows it, but
            // GetUserKDFormInfo still finds it with DeleteStatus 1.
            Assert.True(bll.Delete(name));
            Assert.DoesNotContain(bll.GetList(), o => o.FormName == name);
            Assert.Equal(1, bll.GetUserKDFormInfo(name).DeleteStatus);
        }

        [Fact]
        public void DbUpdater_UpdateDlyCorp_UpdatesKnownAndAddsNewCouriers()
        {
            // UpdateDlyCorp is expected to read this pipe-separated file from the temp folder,
            // with the "#" line naming the columns. The EMS line matches a seeded courier by its
            // Taobao code and sets its online column to 0. The second line adds a new courier that
            // has an empty Taobao code and only a PaiPai code.
            File.WriteAllLines(Path.Combine(SysConfig.TmpFolderPath, "dlycorp.txt"), new[] {
                "# 名称|网址|查询网址|淘宝代码|拍拍代码|推荐|在线|线下|运单号规则",
                "EMS快递|http://www.ems.com.cn|http://127.0.0.1/ems|EMS|EMS|1|0|1|^E",
                "测试快递|http://127.0.0.1|||TEST|0|1|0|" }, Encoding.UTF8);
            int before = new DlyCorp().GetAll().Count;

            new DbUpdater().UpdateDlyCorp();

            List<DlyCorpInfo> all = new DlyCorp().GetAll();
            // Only the new courier adds a row; the EMS line must update the existing one, as the
            // Single lookup on "EMS" confirms.
            Assert.Equal(before + 1, all.Count);
            DlyCorpInfo ems = all.Single(o => o.TBCode == "EMS");
            Assert.Equal("EMS快递", ems.Name);
            Assert.False(ems.IsOnlineTB);
            // A courier added from the file is expected to be marked read-only.
            Assert.True(all.Single(o => o.Name == "测试快递").IsReadOnly);
        }

        [Fact]
        public void BuyerGroup_PromotionLogsAndCascadingDelete()
        {
            BuyerGroup groups = new BuyerGroup();
            string shop = NewNo();
            // GroupCondition "Z1X" later works as a lookup key together with shop type and ident.
            long groupId = groups.Add(new BuyerGroupInfo { GroupName = "老客户", GroupCondition = "Z1X", ShopType = "TaoBao", ShopIdent = shop, UpdateTime = DateTime.Now, GroupType = (byte)GroupType.System });
            Assert.True(groups.Exists("TaoBao", shop));

            PromotionLogs logs = new PromotionLogs();
            long logId = logs.Add(new PromotionLogsInfo { GroupId = groupId, PromotionTime = DateTime.Now, SMSContent = "促销", BuyerCount = 0 });
            PromotionLogsInfo log = logs.GetModel(logId);
            log.BuyerCount = 5;
            Assert.True(logs.Update(log));
            // The filter names the group column as A.[GroupId], so the log list is read through a
            // join that also supplies GroupName.
            Assert.Equal("老客户", logs.GetModelList(string.Format("A.[GroupId] = {0}", groupId)).Single().GroupName);

            BuyerGroupInfo group = groups.GetModelListByShop("TaoBao", shop, (byte)GroupType.System).Single();
            // PromotionTimes is expected to count the group's promotion logs, and one log was
            // added above.
            Assert.Equal(1, group.PromotionTimes);
            Assert.Equal(groupId, groups.GetModel("TaoBao", shop, "Z1X").GroupId);

            // Deleting the group is expected to delete its promotion logs as well.
            Assert.True(groups.Delete(groupId));
            Assert.Null(groups.GetModel(groupId));
            Assert.Null(logs.GetModel(logId));
        }

        [Fact]
        public void Goods_ShortNameIsWrittenIntoTrades()
        {
            Goods bll = new Goods();
            string shop = NewNo();
            TradeInfo trade = NewTrade(shop, "WAIT_SELLER_SEND_GOODS");
            int tradeId = AddTradeWithOrder(trade, "G1");
            bll.Add(new GoodsInfo { ShopType = "TaoBao", ShopIdent = shop, ItemCode = "G1", OriginalName = "纯棉长袖衬衫", ShortName = "衬衫A" });

            GoodsInfo goods = bll.GetModel("TaoBao", shop, "G1");
            Assert.Equal("衬衫A", goods.ShortName);
            Assert.Single(bll.GetModelList(string.Format("[ShopIdent]='{0}'", shop)));

            // The test expects the short name to be written as ItemName into the orders whose
            // ItemCode is "G1" in the same shop. The shop ident is new, so only the order added
            // above is affected.
            Assert.True(bll.UpdateShortNameInTrade(goods));
            Assert.Equal("衬衫A", new Order().GetModelList("TradeId = " + tradeId).Single().ItemName);
            Assert.True(bll.Delete(goods.ID));
        }

        [Fact]
        public void Region_SeededAreasAndReachable()
        {
            Region region = new Region();
            // The seeded region data is expected to hold "浙江省" among the rows of type 2, with
            // exactly one child row, "杭州市".
            RegionInfo zhejiang = region.GetByType(2).Single(o => o.Name == "浙江省");
            RegionInfo hangzhou = region.GetByParentId(zhejiang.RegionId).Single();
            Assert.Equal("杭州市", hangzhou.Name);
            Assert.Contains(region.GetByParentId(hangzhou.RegionId), o => o.Name == "西湖区");

            Reachable reachable = new Reachable();
            // Add returns a positive id. The pair (SourceId, TargetId) is the key that GetBy reads
            // back.
            long id = reachable.Add(new ReachableInfo { SourceId = 330106, TargetId = 440305, UpdateTime = DateTime.Now, CompanyCode = "SF", CompanyName = "顺丰速运" });
            Assert.True(id > 0);
            Assert.Equal("SF", reachable.GetBy(330106, 440305).Single().CompanyCode);
        }

        [Fact]
        public void CheckLog_AddListAndMarkRead()
        {
            CheckLog bll = new CheckLog();
            string tradeNo = NewNo();
            bll.Add(new CheckLogInfo { ShopType = "TaoBao", ShopIdent = "shopC", TradeNo = tradeNo, CheckDesc = "买家已退款", CheckType = (int)CheckType.Refund, CheckTime = DateTime.Now });
            CheckLogInfo log = bll.GetModelList(string.Format("[TradeNo] = '{0}'", tradeNo)).Single();
            // IsRead is not set on the new log, so it is expected to start as false.
            Assert.False(log.IsRead);

            log.IsRead = true;
            // Update takes a list of logs and reports success for the batch.
            Assert.True(bll.Update(new List<CheckLogInfo> { log }));
            Assert.True(bll.GetModel(log.LogId).IsRead);
        }

        [Fact]
        public void ListFilter_AddUpdateDelete()
        {
            ListFilter bll = new ListFilter();
            string caption = NewNo();
            Assert.True(bll.Add(new ListFilterInfo { ListIdent = (int)ListIdent.MainTradeList, Caption = caption, FilterString = "[State] = 'A'" }));
            Assert.True(bll.Exists((int)ListIdent.MainTradeList, caption));
            // Update is given no id, so the row is matched by ListIdent and Caption.
            Assert.True(bll.Update(new ListFilterInfo { ListIdent = (int)ListIdent.MainTradeList, Caption = caption, FilterString = "[State] = 'B'" }));
            Assert.Equal("[State] = 'B'", bll.GetListBy((int)ListIdent.MainTradeList).Single(o => o.Caption == caption).FilterString);
            Assert.True(bll.Delete((int)ListIdent.MainTradeList, caption));
        }

        [Fact]
        public void BlackWordsAndProductPos_ResetReplacesAllRows()
        {
            BlackWords words = new BlackWords();
            // The single quote in "代'付" checks that a quote inside a word does not break the
            // write.
            Assert.True(words.ResetBlackWords(new List<string> { "刷单", "代'付" }));
            // Each reset replaces every stored word; after the second call only "返现" is left.
            Assert.True(words.ResetBlackWords(new List<string> { "返现" }));
            Assert.Equal("返现", words.GetAll().Single().BlackWord);
            // An empty list is expected to return false.
            Assert.False(words.ResetBlackWords(new List<string>()));
            // 短信里的禁用词从每个字起查：“返现金”没查完时也找得到“现货”
            LorbeTix.Data.BlackWordsTree tree = new LorbeTix.Data.BlackWordsTree();
            tree.AddBlackWord("返现金");
            tree.AddBlackWord("现货");
            Assert.Equal(new[] { "现货" }, tree.SearchBlackWords("返现货"));

            ProductPos pos = new ProductPos();
            // Reset replaces the stored positions with the given list in the same way as
            // ResetBlackWords.
            Assert.True(pos.Reset(new List<ProductPosInfo> { new ProductPosInfo { BN = "SC1", Pos = "A-01" } }));
            Assert.Equal("A-01", pos.GetList().Single().Pos);
        }

        [Fact]
        public void SaasStat_DayShopAndRuleAreReadTogether()
        {
            SaasStat stat = new SaasStat();
            string day = DateTime.Today.ToString("yyyy-MM-dd");
            // Today's row is reused if one already exists, so the test still works when a
            // statistics row for the date is already present.
            long statId = stat.Exists(day) ? stat.GetModel(day).SaasStatId : stat.Add(new SaasStatInfo { Date = day, BindingShopNum = 1 });
            string shop = NewNo();
            long shopStatId = new SaasStatShop().Add(new SaasStatShopInfo { SaasStatId = statId, ShopType = "TaoBao", ShopIdent = shop, LoginTimes = 1 });
            Assert.True(new SaasStatRule().Add(new SaasStatRuleInfo { SaasStatShopId = shopStatId, rule_id = 7, rule_name = "老客户", sendmembercount = 3, sendtime = DateTime.Now }));

            SaasStatShopInfo shopStat = new SaasStatShop().GetModel(statId, "TaoBao", shop);
            shopStat.PrintDlyTimes = 2;
            new SaasStatShop().Update(shopStat);

            // Reading the day's statistics is expected to load its shop rows, and under each shop
            // its rule rows, so the shop update and the rule count can be checked in one read.
            SaasStatShopInfo read = stat.GetModelList(string.Format("[Date] = '{0}'", day)).Single().StatShops.Single(o => o.ShopIdent == shop);
            Assert.Equal(2, read.PrintDlyTimes);
            Assert.Equal(3, read.StatRules.Single().sendmembercount);
        }

        [Fact]
        public void TdShopsAndTempLog_AreJoinedByShop()
        {
            string shop = NewNo();
            // The unique value goes into Mac because TdAuth.GetBy looks the record up by it.
            new TdAuth().Add(new TdAuthInfo { LicId = "L1", Token = "tk", NodeId = "n1", Mac = shop, TaoPaiNum = 2 });
            Assert.Equal(2, new TdAuth().GetBy(shop).TaoPaiNum);

            new TdShops().Add(new TdShopsInfo { LicId = "L1", Token = "tk", NodeId = "n1", ShopType = "TaoBao", ShopIdent = shop, ShopName = "小店", CreateTime = DateTime.Today });
            TdShopTempLog log = new TdShopTempLog();
            log.Add(new TdShopTempLogInfo { ShopType = "TaoBao", ShopIdent = shop, PrintDlyTimes = 1 });
            TdShopTempLogInfo info = log.GetBy("TaoBao", shop);
            // LicId is not set on the temp log. It is expected to be joined in from the TdShops
            // row with the same shop type and ident.
            Assert.Equal("L1", info.LicId);

            info.PrintDlyTimes += 2;
            Assert.True(log.Update(info));
            // 1 at insert plus the 2 added above gives 3.
            Assert.Equal(3, log.GetBy("TaoBao", shop).PrintDlyTimes);
        }

        [Fact]
        public void SMSPassport_AddAndRead()
        {
            SMSPassport bll = new SMSPassport();
            bll.Add(new SMSPassportInfo { Owner = "王五", Mobile = "13900000000", PassportId = "p1", Password = "pw" });
            System.Data.DataSet ds = bll.GetList("[PassportId] = 'p1'");
            // GetList returns a DataSet built from the raw filter, and the new row's KeyId is
            // taken from its first row.
            int keyId = Convert.ToInt32(ds.Tables[0].Rows[0]["KeyId"]);
            Assert.Equal("王五", bll.GetModel(keyId).Owner);
        }

        [Fact]
        public void DbUpdater_BringsAnOlderDatabaseUpToTheSchema()
        {
            // The old database is placed in its own new temp folder, away from the shared test
            // database.
            string dir = Path.Combine(Path.GetTempPath(), NewNo());
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "old");
            using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                // The old schema has an AppConfig table without the CValue column, plus one row
                // with ConfigId 9 that the upgrade has to keep.
                new System.Data.SQLite.SQLiteCommand("CREATE TABLE [AppConfig] ([ConfigId] INTEGER PRIMARY KEY, [CKey] TEXT); INSERT INTO [AppConfig] VALUES (9, 'k');", conn).ExecuteNonQuery();
            }

            // UpdateDb is expected to bring this file in line with the schema in data.sql, adding
            // the missing column and the missing tables.
            new DbUpdater().UpdateDb(db, Path.Combine(SysConfig.DataRootPath, "data.sql"));

            using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                // The kept row is expected to get an empty string in the added CValue column, not
                // null.
                Assert.Equal("", new System.Data.SQLite.SQLiteCommand("SELECT [CValue] FROM [AppConfig] WHERE [ConfigId] = 9", conn).ExecuteScalar());
                // SQLite's COUNT comes back boxed as a long, so the expected value must be 6L; a
                // boxed int would not compare equal.
                Assert.Equal(6L, new System.Data.SQLite.SQLiteCommand("SELECT COUNT(1) FROM [DlyCorp]", conn).ExecuteScalar());
            }
            // Pooled connections keep the database file open, and clearing the pools releases it.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
        }
    }
}
