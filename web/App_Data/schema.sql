CREATE TABLE [Mail] (
  [MailId] INTEGER PRIMARY KEY AUTOINCREMENT,
  [MailUID] VARCHAR(400),
  [From] VARCHAR(400),
  [DateSent] DATETIME,
  [DateReceived] DATETIME,
  [Subject] VARCHAR(400),
  [LastLine] BIGINT
);
CREATE TABLE [UserCustomValue] (
  [UserName] VARCHAR(100) NOT NULL,
  [CustomKey] VARCHAR(100) NOT NULL,
  [CustomValue] TEXT,
  PRIMARY KEY ([UserName], [CustomKey])
);
