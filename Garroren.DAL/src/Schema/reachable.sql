-- 物流可达数据库（Data\reachable）的表结构。记录由程序查询物流可达后写入，无初始数据。

CREATE TABLE [Reachable] (
  [ReachableId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [SourceId] INTEGER DEFAULT 0,
  [TargetId] INTEGER DEFAULT 0,
  [UpdateTime] DATETIME,
  [CoverRemark] TEXT DEFAULT '',
  [UncoverRemark] TEXT DEFAULT '',
  [AccountNo] NVARCHAR(100) DEFAULT '',
  [CompanyCode] NVARCHAR(50) DEFAULT '',
  [CompanyId] INTEGER DEFAULT 0,
  [CompanyName] NVARCHAR(100) DEFAULT '',
  [FullName] NVARCHAR(255) DEFAULT '',
  [RegMailNo] NVARCHAR(255) DEFAULT '',
  [WangwangId] NVARCHAR(100) DEFAULT ''
);
