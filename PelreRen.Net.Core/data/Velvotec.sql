-- Schema of a data set (账套), run on a new empty database, batches split by GO lines.
-- AccountTotal (结转汇总) closes the period from the last closing date (or the start) to @EndDate.
CREATE TABLE UserGroup (GroupID uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY, Name varchar(50), Caption varchar(50), IsSys bit NOT NULL DEFAULT 0);
CREATE TABLE ManageUsers (UserID uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY, Usercode varchar(20), Username varchar(50), Password varchar(50), GroupID uniqueidentifier, FilialeID varchar(50), IsSys bit NOT NULL DEFAULT 0, IsPos bit NOT NULL DEFAULT 0, Computer varchar(50), Operator varchar(50), OpTime datetime);
CREATE TABLE UserPermission (UserPermissionID uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY, UserID uniqueidentifier, FunctionID int, Show bit NOT NULL DEFAULT 0, Edit bit NOT NULL DEFAULT 0, Del bit NOT NULL DEFAULT 0, Acc bit NOT NULL DEFAULT 0, Audit bit NOT NULL DEFAULT 0, Sign bit NOT NULL DEFAULT 0);
CREATE TABLE GroupPermission (GroupPermissionID uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY, GroupID uniqueidentifier, FunctionID int, Show bit NOT NULL DEFAULT 0, Edit bit NOT NULL DEFAULT 0, Del bit NOT NULL DEFAULT 0, Acc bit NOT NULL DEFAULT 0, Audit bit NOT NULL DEFAULT 0, Sign bit NOT NULL DEFAULT 0);
CREATE TABLE FuncCatalog (CatalogID int NOT NULL PRIMARY KEY, Caption varchar(50), IsShow bit NOT NULL DEFAULT 0, IsEdit bit NOT NULL DEFAULT 0, IsDel bit NOT NULL DEFAULT 0, IsAcc bit NOT NULL DEFAULT 0, IsAudit bit NOT NULL DEFAULT 0, IsSign bit NOT NULL DEFAULT 0);
CREATE TABLE Func (FunctionID int NOT NULL PRIMARY KEY, Name varchar(50), Caption varchar(50), CatalogID int);
CREATE TABLE OptionCatalog (CatalogID int NOT NULL PRIMARY KEY, Caption varchar(50), IsBool bit NOT NULL DEFAULT 0, IsHidden bit NOT NULL DEFAULT 0);
CREATE TABLE SysOption (SysOptionID int NOT NULL PRIMARY KEY, Name varchar(50), Caption varchar(100), Value int NOT NULL DEFAULT 0, BoolValue bit NOT NULL DEFAULT 0, StringValue varchar(255), CatalogID int);
CREATE TABLE AccountTotalDate (BeginDate datetime, EndDate datetime NOT NULL, Computer varchar(50), Operator varchar(50), OpTime datetime DEFAULT GETDATE());
CREATE TABLE YearAccountDate (YearDate varchar(4));
CREATE TABLE Version (VersionName varchar(50), Version varchar(20));
CREATE TABLE Currency (CurrencyID int NOT NULL PRIMARY KEY, Name varchar(20), rate decimal(18,6));
CREATE TABLE SettleMode (SettleID int NOT NULL PRIMARY KEY, TypeName varchar(50));
CREATE TABLE InSheetType (TypeID int NOT NULL PRIMARY KEY, TypeName varchar(50));
CREATE TABLE OutSheetType (TypeID int NOT NULL PRIMARY KEY, TypeName varchar(50));
CREATE TABLE InvoiceType (TypeID int NOT NULL PRIMARY KEY, TypeName varchar(50));
CREATE TABLE InvoicesType (TypeID int NOT NULL PRIMARY KEY, TypeName varchar(50));
CREATE TABLE ProductClass (Class varchar(50) NOT NULL PRIMARY KEY, Name varchar(50));
CREATE TABLE Depart (Class varchar(50) NOT NULL PRIMARY KEY, Name varchar(50));
CREATE TABLE Region (Class varchar(50) NOT NULL PRIMARY KEY, Name varchar(50));
CREATE TABLE Storehouse (StorehouseID varchar(50) NOT NULL PRIMARY KEY, Code varchar(20), Name varchar(50), IsLocal bit NOT NULL DEFAULT 0);
CREATE TABLE Product (ProductID varchar(50) NOT NULL PRIMARY KEY, Name varchar(100));
CREATE TABLE Employee (EmployeeID varchar(50) NOT NULL PRIMARY KEY, Name varchar(50));
CREATE TABLE Customer (CustomerID varchar(50) NOT NULL PRIMARY KEY, Name varchar(100));
CREATE TABLE Supplier (SupplierID varchar(50) NOT NULL PRIMARY KEY, Name varchar(100), IsHeadOffice bit NOT NULL DEFAULT 0, IsUsed bit NOT NULL DEFAULT 0);
CREATE TABLE Filiale (FilialeID varchar(50) NOT NULL PRIMARY KEY, Code varchar(20), Name varchar(50));
CREATE TABLE Owner (OwnerID varchar(50) NOT NULL PRIMARY KEY, Name varchar(100), TaxNo varchar(50), Tel varchar(50), Fax varchar(50), Email varchar(100), Home varchar(100), PostCode varchar(20), Address varchar(200), Bank varchar(100), AccNo varchar(50));
CREATE TABLE AdminMaster (MarkID varchar(32) NOT NULL PRIMARY KEY, Number varchar(20), Usercode varchar(20), Username varchar(50), Password varchar(50), Seatdept int, Telephone varchar(50), Email_add varchar(100));
CREATE TABLE RemotingLoginID (FilialeID varchar(50) NOT NULL PRIMARY KEY, Code varchar(20), Name varchar(50));
CREATE TABLE StorehouseBalance (StorehouseID varchar(50), ProductID varchar(50), BalQuantity decimal(18,4) NOT NULL DEFAULT 0, Location varchar(50));
CREATE TABLE ProductBalance (ProductID varchar(50) NOT NULL PRIMARY KEY, BalQuantity decimal(18,4) NOT NULL DEFAULT 0);
CREATE TABLE PosLog (UserCode varchar(20), IsSum bit NOT NULL DEFAULT 0);
CREATE TABLE AdminAction (AutoID int IDENTITY(1,1) PRIMARY KEY, SortID int, ParentID int, ModuleID int, Chinese varchar(100), English varchar(100), [Program] varchar(100), Viewmode varchar(50), ActionInfo varchar(255));
CREATE TABLE WI_TMS_BillList (AutoID int IDENTITY(1,1) PRIMARY KEY, ClientNums varchar(50), Number varchar(50));
CREATE TABLE WY_MIS_SystemInfo (Rowid varchar(50), C_name varchar(100), E_name varchar(100), C_adds varchar(200), E_adds varchar(200), Tel varchar(50), Fax varchar(50), Logoimg image);
CREATE TABLE OperateLog (AutoID int IDENTITY(1,1) PRIMARY KEY, OpUser varchar(50), Module varchar(50), OpType varchar(50), OpText varchar(500), OpTime datetime DEFAULT GETDATE());
CREATE TABLE WY_MIS_Register (ItemType varchar(10), English varchar(20), ItemValue varchar(20));
CREATE TABLE WI_TMS_Goods (Number varchar(50) NOT NULL PRIMARY KEY, FillID varchar(50), WareID varchar(50), CnUnit varchar(20), EnUnit varchar(20), CnPack varchar(50), EnPack varchar(100), CnName varchar(100), EnName varchar(200), Ware_l decimal(18,2), Ware_w decimal(18,2), Ware_h decimal(18,2), Pack_l decimal(18,2), Pack_w decimal(18,2), Pack_h decimal(18,2), MarkID varchar(50), PackDs int, PackLh int, PackSl int, PackTj decimal(18,4), PackCj decimal(18,4), PackMz decimal(18,2), PackJz decimal(18,2), Price1 decimal(18,4), Price2 decimal(18,4), Explain varchar(500), Remarks varchar(500), SaveDate datetime DEFAULT GETDATE(), MendDate datetime);
GO
CREATE VIEW View_Products AS SELECT * FROM WI_TMS_Goods
GO
CREATE VIEW View_TempGoods AS SELECT * FROM WI_TMS_Goods
GO
CREATE PROCEDURE AccountTotal @EndDate datetime, @Computer varchar(50), @Operator varchar(50)
AS
INSERT AccountTotalDate (BeginDate, EndDate, Computer, Operator, OpTime)
SELECT COALESCE(MAX(EndDate), '1900-01-01'), @EndDate, @Computer, @Operator, GETDATE() FROM AccountTotalDate
GO
