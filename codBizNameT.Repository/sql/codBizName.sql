CREATE TABLE codBizName (
    codCodeVer int NOT NULL,
    BizCode nvarchar(50) NOT NULL,
    BizName nvarchar(200) NULL,
    bizAliasNo nvarchar(50) NULL,
    bizAliasName nvarchar(200) NULL,
    bizCreateDate datetime NULL,
    bizStopFlag nvarchar(10) NULL,
    bizStopDate datetime NULL,
    PRIMARY KEY (BizCode, codCodeVer)
);
