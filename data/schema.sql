-- The program's database in plain SQLite DDL: every table and column that the project's plain SQL
-- reads or writes (hidden SQL names nothing here), and the least seed rows that a job needs to start.
-- The build writes a new database from this file into the output folder when none is there.
-- Types follow how the callers read the values, as Access gives them back through stubs/OleDb:
-- INTEGER (Access Long, read as int), DOUBLE, TEXT, DATETIME (kept as 'yyyy-MM-dd HH:mm:ss', read
-- as DateTime) and BIT (Yes/No, read as bool).
-- Left out: tables that the code only creates or alters itself (DatabaseMaintenance.TablesAndSubjects.cs: GlobalSeller,
-- GlobalBuyer, GlobalSupplier, BankSubLedger, CashSubLedger, GLBatches, FinItems, CASH; the two
-- sub-ledgers are also read by src/DataAccess/AccessChecker.cs, whose caller nothing reaches), the dbo.*
-- tables of src/Reporting/FactorPrinter.PartyInfo.cs (a "dbo." schema that neither engine has), and the
-- tables that FactorListForm names through classes not in src.

-- Start: DataHelper.CheckDatabaseFile reads tblSettings; the backup, user-text and version checks
-- read and write its columns (src/DataAccess/DataHelper.cs:749-761, 945, 982, 1203, 1242).
CREATE TABLE tblSettings (ID INTEGER PRIMARY KEY, UserText1 TEXT, LastBackup DATETIME, LastBackupWeb DATETIME, DbVersionAccounting TEXT, DbVersionReception TEXT, DbVersionInventory TEXT);
-- The one settings row that the backup dates are written to.
INSERT INTO tblSettings (ID) VALUES (1);

-- The database version, in the shape of the code's own CREATE TABLE (src/DataAccess/DataHelper.cs:836).
CREATE TABLE tblDialogs ([version] CHAR(20) NOT NULL);
-- The program's own version (its assembly sets none, so 0.0.0.0): CheckVersionMatch warns when the
-- two differ, and the maintenance steps read it as the version of the database.
INSERT INTO tblDialogs ([version]) VALUES ('0.0.0.0');

CREATE TABLE tblUserMngr (adrs TEXT, activate BIT);
-- The backups' times: DataHelper.CreateBackupCopy writes one with each logged backup, CheckLastBackupDate reads the newest.
CREATE TABLE tblProducts ([time] DATETIME);

-- The licence (src/Licensing/LicenseManager.cs).
CREATE TABLE Clients (cod_att TEXT, data_att TEXT, att_cou TEXT, Attaching TEXT);
-- The one row that CheckActivation reads: no customer code and no key, so a fresh database stops at
-- the activation screen. att_cou is the day counter of the last check (days from 2015-01-01, here 0),
-- written as LicenseManager.Encrypt gives it; it is no key and activates nothing.
INSERT INTO Clients (cod_att, data_att, att_cou) VALUES ('', '', 'Crb04RcdzUk07coS4GEadg==');

-- DisplayInfo.Read takes these rows one by one in ID order and parses each (src/ValdaLor/Code/DisplayInfo.cs:230).
-- Val2, read by position as the third column, holds the last backup times (rows 5 and 21) and
-- whether the version was sent (row 23); the code names no column for it.
CREATE TABLE Settings (ID INTEGER PRIMARY KEY, Val TEXT, Val2 TEXT);
-- All 24 rows are needed to start: Read throws on a missing row or a value that doesn't parse.
-- Separators are those of ValdaLor.Code.Utils: '#', ' ', SepRows '|', SepCols '^'.
INSERT INTO Settings (ID, Val) VALUES (1, '');                                   -- company name
INSERT INTO Settings (ID, Val) VALUES (2, '');                                   -- telephone
INSERT INTO Settings (ID, Val) VALUES (3, '');                                   -- address
-- 15 fonts (A4 0-4, A5 5-9, slip 10-14: the printouts write with them; an empty one reads as none), logo sizes A4, A5, slip, slip width.
INSERT INTO Settings (ID, Val) VALUES (4, 'B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#B Titr, 10pt#100#80#60#80');
INSERT INTO Settings (ID, Val) VALUES (5, 'False#7#');                           -- backup: auto, days, folder
INSERT INTO Settings (ID, Val) VALUES (6, '0#0');                                -- rounding of money and values: no decimals
INSERT INTO Settings (ID, Val) VALUES (7, 'ريال');                               -- currency
INSERT INTO Settings (ID, Val) VALUES (8, '1 0 0');                              -- table lines
-- Show values: 94 flags (1 = hidden, 2 = shown), 7, 42 and 43 unused; number, date and entry-date language 0.
INSERT INTO Settings (ID, Val) VALUES (9, '1#1#1#1#1#1#1##1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1###1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#1#0#0#1#1#1#1#1#1#1#1#1#1#1#1#0#1#1#1#1#1#1#1#1#1#1#1#1#1#1');
INSERT INTO Settings (ID, Val) VALUES (10, '|||');                               -- postal, national, registration and economic codes
INSERT INTO Settings (ID, Val) VALUES (11, '0#255#255#255#0');                   -- background: index, R, G, B, layout
INSERT INTO Settings (ID, Val) VALUES (12, '2017-01-01');                        -- last update check
INSERT INTO Settings (ID, Val) VALUES (13, '0');                                 -- program font
INSERT INTO Settings (ID, Val) VALUES (14, '0');                                 -- rows shown by a search, 0 = all
INSERT INTO Settings (ID, Val) VALUES (15, '9');                                 -- tax
INSERT INTO Settings (ID, Val) VALUES (16, '');                                  -- three extra fonts, default when empty
INSERT INTO Settings (ID, Val) VALUES (17, '');                                  -- manual backup folder
INSERT INTO Settings (ID, Val) VALUES (18, '');                                  -- private key
-- Five signature entries (receipts read the fifth): enabled, count, four signs, digital, description shown, description.
INSERT INTO Settings (ID, Val) VALUES (19, 'False^0^^^^^False^False^|False^0^^^^^False^False^|False^0^^^^^False^False^|False^0^^^^^False^False^|False^0^^^^^False^False^');
INSERT INTO Settings (ID, Val) VALUES (20, 'False|0|0|0|0|0');                   -- price barcode: enabled, product, amount, digit counts
INSERT INTO Settings (ID, Val) VALUES (21, 'False|7|0|||||0|False||||');         -- online backup: auto, days, type, FTP, mail, port, SSL, ...
INSERT INTO Settings (ID, Val) VALUES (22, '0|0|False|0|0');                     -- bill: pattern, type, pay enabled, pay, number
INSERT INTO Settings (ID, Val, Val2) VALUES (23, '0.0.0.0', 'True');             -- version last sent, and sent
INSERT INTO Settings (ID, Val) VALUES (24, '');                                  -- contract text

CREATE TABLE SystemSettings (SendVersionStatus TEXT, VersionNameSended TEXT);

-- src/ValdaLor/Classes/Pos.cs
CREATE TABLE [Pos] (ID INTEGER PRIMARY KEY, Name TEXT, MethodID INTEGER, PSPID INTEGER, DeviceID INTEGER, ConType INTEGER, Com TEXT, IP TEXT, BankID INTEGER, Terminal TEXT, [Default] INTEGER, Status BIT);

-- src/ValdaLor/Classes/Custom.cs. EditTime is read as a date but never written: it takes the time
-- of the insert, as an Access default of Now() gives it.
CREATE TABLE CustomShows (ID INTEGER PRIMARY KEY, FormName TEXT, ColumnName TEXT, ColumnNameFa TEXT, RegTime DATETIME, EditTime DATETIME DEFAULT (datetime('now', 'localtime')), UserID INTEGER);
CREATE TABLE CustomSorts (ID INTEGER PRIMARY KEY, FormName TEXT, Level1Name TEXT, Level1Asc BIT, Level2Name TEXT, Level2Asc BIT, UseCustomShow BIT, RegTime DATETIME, EditTime DATETIME DEFAULT (datetime('now', 'localtime')), UserID INTEGER);

-- src/ValdaLor/Classes/Check.cs. Check_ID is an AutoNumber: never given on insert and, as in Access,
-- never handed out again after a delete.
CREATE TABLE easy_accounting_checks (Check_ID INTEGER PRIMARY KEY AUTOINCREMENT, Check_Order INTEGER, Check_Number TEXT, Creditor_PersonID INTEGER, Creditor_PersonName TEXT, Debtor_PersonID INTEGER, Debtor_PersonName TEXT, Check_BankID INTEGER, Check_BankName TEXT, Check_To TEXT, Check_IssueDate DATETIME, Check_Price DOUBLE, Check_Bank TEXT, Check_Branch TEXT, Check_Status TEXT, Check_Desc TEXT, Check_AccountNumber TEXT, Check_Date DATETIME, Check_Type TEXT, Financial_CreditorFinanceType INTEGER, Financial_CreditorFinanceID INTEGER, Financial_DebtorFinanceType INTEGER, Financial_DebtorFinanceID INTEGER, Check_Sayyad TEXT, User_ID INTEGER, Check_CheckBook_ID INTEGER, Check_CheckSheet_ID INTEGER);
CREATE TABLE easy_accounting_reminders (Reminder_Order INTEGER, Reminder_Date DATETIME, Reminder_Desc TEXT, Reminder_Number INTEGER, Check_ID INTEGER, User_ID INTEGER);
CREATE TABLE easy_accounting_checksheets (CheckSheet_ID INTEGER PRIMARY KEY, CheckSheet_Endorsed BIT);

-- src/ValdaLor/Classes/Finance.cs
CREATE TABLE djfinance (djFinanceID INTEGER PRIMARY KEY, FinanceDate DATETIME, PersonID INTEGER, PersonName TEXT, FinancePrice DOUBLE, FinanceDesc TEXT, FinanceType TEXT, BankID INTEGER, BankName TEXT, FactorType INTEGER, FactorID INTEGER, UserID INTEGER, FinancePeygiri TEXT);
CREATE TABLE Drsfactfinance (DrsfactFinanceID INTEGER PRIMARY KEY, FinanceDate DATETIME, PersonID INTEGER, PersonName TEXT, FinancePrice DOUBLE, FinanceDesc TEXT, FinanceType TEXT, BankID INTEGER, BankName TEXT, FactorType INTEGER, FactorID INTEGER, UserID INTEGER, FinancePeygiri TEXT);

-- src/EasyAccounting/Financial/FinancialListForm.cs: the documents of each kind and the people they join.
CREATE TABLE tblReceived (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, CustID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblPays (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, CustID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblFundDocs (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblHarvestDocs (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblIncomes (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, InCostID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblCosts (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, InCostID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblWages (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, LnkDocName TEXT, LnkDocNum TEXT, UpdateUser TEXT, ContName TEXT, UserID INTEGER, StfID INTEGER, MemberID INTEGER, BankAccNo TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
-- Creditor and Debtor documents share one table.
CREATE TABLE tblCredsDebs (ID INTEGER PRIMARY KEY, DocName TEXT, CreDate DATETIME, MainRls DOUBLE, UpdateUser TEXT, BankAccNo TEXT, StfMobile TEXT, DocCrdThnk TEXT, DocDatThnk TEXT, DocDbtThnk TEXT);
CREATE TABLE tblCusts (CustID INTEGER PRIMARY KEY, StfName TEXT);
CREATE TABLE tblFundMembers (MemberID INTEGER PRIMARY KEY, StfName TEXT);
CREATE TABLE tblCustIncomes (InCostID INTEGER PRIMARY KEY);
CREATE TABLE tblStaffs (StfID INTEGER PRIMARY KEY, StfName TEXT, StfMobile TEXT);
CREATE TABLE Salary_tblStaffs (StfID INTEGER PRIMARY KEY, StfName TEXT);
-- UserName, FirstName and LastName: the log list shows its user's names (src/EasyAccounting/Data/Constants.cs).
-- UserPass: the password that src/EasyAccounting/LoginForm.cs checks with the name.
CREATE TABLE tblUsers (UserID INTEGER PRIMARY KEY, UserName TEXT, FirstName TEXT, LastName TEXT, UserPass TEXT);
-- The administrator (ID 1 has every access), so that a new database can be logged in to.
INSERT INTO tblUsers (UserID, UserName, FirstName, LastName, UserPass) VALUES (1, 'admin', 'مدیر', 'سیستم', 'admin');

-- src/ValdaLor/Classes/Log.cs, with the names of src/EasyAccounting/Data/Constants.cs: the log, which
-- the backups also write to (src/DataAccess/DataHelper.cs:1405).
CREATE TABLE tblLogs (ID INTEGER PRIMARY KEY, Name TEXT, Type INTEGER, DateAndTime DATETIME, Description TEXT, UserID INTEGER);

-- src/ValdaLor/Code/Pattern.cs (ReadDB): stored numbering patterns over AppSetup.PatternDefinitions.
CREATE TABLE tblPatterns (ID INTEGER PRIMARY KEY, ResetCode TEXT, PatternCode TEXT, Start INTEGER, MaxNumber INTEGER, MaxDate DATETIME);

-- src/EasyAccounting/Financial/FinancialPrintForm.cs: one document of each kind, with its user and trader.
CREATE TABLE Pays (PayID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, PayDate DATETIME, PayTo TEXT, Description TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, PayTraderID INTEGER);
CREATE TABLE Receiveds (ReceivedID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, ReceivedDate DATETIME, ReceivedFrom TEXT, Description TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, ReceivedTraderID INTEGER);
-- Costs is also DBHelper's costs (names are matched without case).
CREATE TABLE Costs (CostID INTEGER PRIMARY KEY, CostDate DATETIME, CostType TEXT, Description TEXT, Price DOUBLE, UserID INTEGER, bank INTEGER, ctid INTEGER);
CREATE TABLE Incomes (IncomeID INTEGER PRIMARY KEY, IncomeDate DATETIME, IncomeType TEXT, Description TEXT, Price DOUBLE, UserID INTEGER);
-- Transfers is also DBHelper's transfers.
CREATE TABLE Transfers (TransferID INTEGER PRIMARY KEY, Pay INTEGER, DateTransfer DATETIME, FromName TEXT, ToName TEXT, ActionName TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, FromTraderID INTEGER, from_bid INTEGER, to_bid INTEGER);
CREATE TABLE Dealings (TransferID INTEGER PRIMARY KEY, Pay INTEGER, TransferType TEXT, DatePay DATETIME, TypePay TEXT, FromName TEXT, TerminalPrice DOUBLE, Description TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, PayTraderID INTEGER);
CREATE TABLE BuyChecks (PayID INTEGER PRIMARY KEY, Pay INTEGER, DatePay DATETIME, STATUS TEXT, Price DOUBLE, Discount DOUBLE, UserID INTEGER, BuyerID INTEGER);
CREATE TABLE SellChecks (PayID INTEGER PRIMARY KEY, Pay INTEGER, DatePay DATETIME, STATUS TEXT, Price DOUBLE, Discount DOUBLE, UserID INTEGER, SellerID INTEGER);
CREATE TABLE PayLoans (PayID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, PayDate DATETIME, PayTo TEXT, Description TEXT, Price DOUBLE, UserID INTEGER, PayTraderID INTEGER);
CREATE TABLE ReceivedLoans (ReceivedID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, ReceivedDate DATETIME, ReceivedFrom TEXT, Description TEXT, Price DOUBLE, UserID INTEGER, ReceivedTraderID INTEGER);
CREATE TABLE Harvests (HarvestID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, HarvestDate DATETIME, BuyerName TEXT, Description TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, BuyerTraderID INTEGER);
CREATE TABLE Funds (PayID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, PayDate DATETIME, DonatorName TEXT, Description TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, PayTraderID INTEGER);
CREATE TABLE Wages (PayID INTEGER PRIMARY KEY, Pay INTEGER, ModeType TEXT, PayDate DATETIME, SellerName TEXT, Description TEXT, Price DOUBLE, ExtraPrice DOUBLE, UserID INTEGER, PayTraderID INTEGER);
CREATE TABLE Users (UserID INTEGER PRIMARY KEY, UserFullname TEXT);
CREATE TABLE Traders (TraderID INTEGER PRIMARY KEY, TraderName TEXT);

-- src/EasyAccounting/MainForm.cs:328-333: the reminders that src/EasyAccounting/Framework/ReminderForm.cs
-- lists; the main window opens it when one is unseen and due.
CREATE TABLE reminders (rid INTEGER PRIMARY KEY, [date] DATETIME, remind TEXT, IsSeen BIT, Expire DATETIME);
CREATE TABLE debtcredit (DebtAmount DOUBLE);

-- src/EasyAccounting/DBHelper.cs (costs and transfers are above).
CREATE TABLE payments (bid INTEGER, pid INTEGER);
CREATE TABLE receives (bank INTEGER, pid INTEGER);
CREATE TABLE pers_balances (pid INTEGER, amount DOUBLE);
CREATE TABLE sales (pid INTEGER);
CREATE TABLE purchase (pid INTEGER);
CREATE TABLE [return] (pid INTEGER);
CREATE TABLE checks ([type] INTEGER, pid INTEGER, status INTEGER);
CREATE TABLE p_types (gid INTEGER);
CREATE TABLE sell_list (pid INTEGER);
CREATE TABLE buy_list (pid INTEGER);
CREATE TABLE return_list (pid INTEGER);
-- Also DBHelper's products, and the prices that src/EasyAccounting/Framework/ProductPriceForm.cs writes.
CREATE TABLE Products (uid INTEGER, stid INTEGER, SubGroupId INTEGER, Selected1 INTEGER, Selected2 INTEGER, Selected1PriceCash DOUBLE, Selected1PriceCredit DOUBLE, Selected2PriceCash DOUBLE, Selected2PriceCredit DOUBLE);
CREATE TABLE PriceGroups (id INTEGER PRIMARY KEY, title TEXT);
-- Read by ProductPriceForm (parent_id) and ProductKardeksReportForm (ProductGroupID).
CREATE TABLE ProductSubGroup (id INTEGER PRIMARY KEY, title TEXT, parent_id INTEGER, ProductGroupID INTEGER);

-- src/EasyAccounting/Framework/SubListForm.cs
CREATE TABLE tblSubGroup (ID INTEGER PRIMARY KEY, GroupName TEXT);
CREATE TABLE tblSubGroupItem (ID INTEGER PRIMARY KEY, Code TEXT, SubGroupName TEXT, SubGroup INTEGER);

-- src/EasyAccounting/Factor/BuyListForm.cs
CREATE TABLE Buys (id INTEGER PRIMARY KEY, shomare INTEGER, idPollSeller INTEGER, sanadDate DATETIME, costSum DOUBLE, discountSum DOUBLE, finalCost DOUBLE, kol DOUBLE, puserToBuy TEXT, ofanade INTEGER, halSanadDate DATETIME, checkKol INTEGER, shObj INTEGER, moient TEXT);
CREATE TABLE Polls (id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE checkplus (factorType INTEGER, idFactor INTEGER, idObject INTEGER, objectDate DATETIME, objPay DOUBLE);
CREATE TABLE checkpool (id INTEGER PRIMARY KEY, kol INTEGER);

-- src/EasyAccounting/Factor/ShowPriceForm.cs
CREATE TABLE FexPrice (Fx_Id INTEGER, PriceCode INTEGER, Fx_AllPrice DOUBLE, FxPrice_Price DOUBLE, FxPrice_CostOfPrice DOUBLE, FxPrice_PriceSoil DOUBLE, FxPrice_CostOfPriceSoil DOUBLE, FxPrice_State INTEGER, FxPrice_StateDate DATETIME);

-- src/EasyAccounting/Factor/ShowPersonForm.cs: sale, purchase and their returns, with their amounts.
CREATE TABLE [فاکتور فروش] ([شماره فاکتور] INTEGER PRIMARY KEY, [تاریخ فاکتور] DATETIME, [شماره شخص خریدار] INTEGER);
CREATE TABLE [داده های مالی فاکتور فروش] ([شماره فاکتور] INTEGER, [مبلغ فاکتور] DOUBLE);
CREATE TABLE [خرید] ([شماره خرید] INTEGER PRIMARY KEY, [تاریخ خرید] DATETIME, [شماره شخص فروشنده] INTEGER);
CREATE TABLE [داده های مالی خرید] ([شماره خرید] INTEGER, [مبلغ کل در فاکتور] DOUBLE);
CREATE TABLE [فاکتور برگشت از فروش] ([شماره فاکتور] INTEGER PRIMARY KEY, [تاریخ فاکتور] DATETIME, [شماره شخص خریدار] INTEGER);
CREATE TABLE [داده های مالی فاکتور برگشت از فروش] ([شماره فاکتور] INTEGER, [مبلغ در فاکتور] DOUBLE);
CREATE TABLE [فاکتور برگشت از خرید] ([شماره فاکتور] INTEGER PRIMARY KEY, [تاریخ فاکتور] DATETIME, [شماره شخص فروشنده] INTEGER);
CREATE TABLE [داده های مالی فاکتور برگشت از خرید] ([شماره فاکتور] INTEGER, [مبلغ در فاکتور] DOUBLE);

-- src/EasyAccounting/Report/BackReportForm.cs and ProductKardeksReportForm.cs
CREATE TABLE GroupList (ID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE Product (ID INTEGER PRIMARY KEY, Name TEXT, code INTEGER, title TEXT, unit TEXT, subunit TEXT, ratio DOUBLE, fulltitle TEXT, ProductGroupID INTEGER, FirstCount DOUBLE);
CREATE TABLE RegDBack (ID INTEGER PRIMARY KEY, Number TEXT, RegDate DATETIME, CustomerID INTEGER);
CREATE TABLE DBackItem (ID INTEGER, [Date] DATETIME, ProductID INTEGER, ProductName TEXT, NetSalePrice DOUBLE, [Count] DOUBLE, TotalSale DOUBLE, GroupID INTEGER);
CREATE TABLE Customer (Code INTEGER PRIMARY KEY, Name TEXT);
-- An Access saved query whose text is not in the code; it stands as a table of the columns read.
CREATE TABLE ViewBack (ID INTEGER, Number TEXT, Name TEXT, RegDate DATETIME, [Date] DATETIME, ProductID INTEGER, ProductGroup TEXT, ProductSub TEXT, ProductName TEXT, ProductSerial TEXT, ProductUnit TEXT, NetSalePrice DOUBLE, [Count] DOUBLE, GroupID INTEGER);
CREATE TABLE ProductGroup (id INTEGER PRIMARY KEY, title TEXT);
CREATE TABLE ProductCounting (FactorID INTEGER, ProductID INTEGER, [Count] DOUBLE, FactorType INTEGER);
CREATE TABLE Factor (ID INTEGER PRIMARY KEY, FactorDate DATETIME);

-- src/EasyAccounting/Report/BuyReportForm.cs
CREATE TABLE Person (ID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE BuyService (ID INTEGER PRIMARY KEY, Name TEXT, ServiceCost DOUBLE, Serial TEXT, UnitName TEXT, [Group] INTEGER, Sub INTEGER);
CREATE TABLE ServiceGroup (ID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE ServiceSub (ID INTEGER PRIMARY KEY, Name TEXT, Parent INTEGER);
CREATE TABLE BuyBill (ID INTEGER PRIMARY KEY, BillRegData DATETIME, BillDate DATETIME, BillRegID INTEGER, BillNumber TEXT, Person INTEGER, BillData DATETIME, Payments DOUBLE, ServiceExtraCost DOUBLE, ServiceCost DOUBLE, ServicePayAmount DOUBLE, ServiceSub INTEGER, ServiceGroup INTEGER);
CREATE TABLE BuyBillService (BillID INTEGER, ServiceID INTEGER, ServiceCount DOUBLE);

-- src/EasyAccounting/Report/ReceiveReportForm.cs: the receipts with their banks, types, persons and groups.
CREATE TABLE Group_Tbl (Group_Id INTEGER, Code_Group INTEGER PRIMARY KEY, Title_Group TEXT, Code_Group_Level INTEGER);
CREATE TABLE Banks_Tbl (Bank_Id INTEGER PRIMARY KEY, Bank_Name TEXT);
CREATE TABLE Receive_Temp_Tbl (Number_Fish TEXT, Date_Pass DATETIME, Receiver_Sender_Id INTEGER, Amount DOUBLE, Code_Type INTEGER, Bank_Id INTEGER, Summary TEXT, Date_Doc DATETIME);
CREATE TABLE Receive_Type (Type_Id INTEGER PRIMARY KEY, Type_Name TEXT);
CREATE TABLE Persons (Code_Master INTEGER PRIMARY KEY, Name_Master TEXT);

-- src/EasyAccounting/Reports.cs: report texts read by row position, and the company texts.
CREATE TABLE [Reports] (cscname TEXT, cscusecmp TEXT, cscdescmp TEXT);
CREATE TABLE [CompanyInfo] (cscID INTEGER PRIMARY KEY, cscname TEXT);

-- src/App/Records/InvoiceTextBuilder.BuildReport.cs: stock per store, an Access saved query that stands as a table.
CREATE TABLE F_ListByStockRoomWithAmount (UnitUsedCount INTEGER, UnitUsedTitle TEXT, Code TEXT, Serial TEXT, [Text] TEXT, Name TEXT, Barcode TEXT, BuyBarcode TEXT, [Count] DOUBLE, UnitPrice DOUBLE, Added DOUBLE, Discount DOUBLE, Amount DOUBLE, UnitCount INTEGER);

-- src/Access/Maintenance/DatabaseMaintenance.TablesAndSubjects.cs (tables of another schema that the maintenance writes).
CREATE TABLE GIRO (UpdatedDate DATETIME);
CREATE TABLE CN (UpdatedDate DATETIME);
CREATE TABLE DN (UpdatedDate DATETIME);
CREATE TABLE CS (UpdatedDate DATETIME);
CREATE TABLE RR (UpdatedDate DATETIME);
CREATE TABLE PD (UpdatedDate DATETIME);
CREATE TABLE CT (UpdatedDate DATETIME);
CREATE TABLE AP (UpdatedDate DATETIME);
CREATE TABLE AR (UpdatedDate DATETIME);
CREATE TABLE GL (UpdatedDate DATETIME);
-- Its rows are inserted by position; the code names only the counter.
CREATE TABLE FinTrans (AutoCounter INTEGER);
CREATE TABLE CompanyDetail (CompanyCode TEXT, CompanyName TEXT, CreateDate DATETIME);
CREATE TABLE manuproject (SubID INTEGER PRIMARY KEY, Code TEXT, Name TEXT, SubMaster BIT, SubMasterID INTEGER, CreateDate DATETIME, WhoCreate TEXT, WhoModify TEXT);

-- products: the product list and its add/edit form (src/EasyAccounting/Products) keep a product's
-- id and name in Products beside the columns above; the units that Framework.UnitListForm lists,
-- which products.uid names (DBHelper.UnitHasProduct).
ALTER TABLE Products ADD COLUMN id INTEGER;
ALTER TABLE Products ADD COLUMN title TEXT;
CREATE TABLE units (id INTEGER PRIMARY KEY, title TEXT);

-- reports: src/EasyAccounting/Report/SellReportForm.cs, through its constant classes (Reg, Persons,
-- Products): the sale lines with their invoice, joined to ProductGroup and Customer, and the products
-- that the sale report lists.
CREATE TABLE SaleReg ([ثبت] DATETIME, [کد] INTEGER, [گروه] INTEGER, [تاریخ] DATETIME, [شماره] TEXT, [مبلغ] DOUBLE, [تخفیف] DOUBLE, [نهایی] DOUBLE, [کالا] INTEGER, [شخص] INTEGER, [فی] DOUBLE, [توضیحات] TEXT, [تعداد] DOUBLE);
CREATE TABLE SaleProduct (ProductID INTEGER PRIMARY KEY, ProductGroup TEXT, ProductSub TEXT, ProductName TEXT, ProductSerial TEXT, ProductUnit TEXT);
-- The report texts that Reports.GetReport reads by row position (src/EasyAccounting/Reports.cs:186),
-- without which no report of the old report forms is built: rows 1-3 the three heading lines (a
-- non-empty flag hides a line, and row 1's second flag the logo image), row 7 the ten fonts, page
-- size and margins, row 13 the colour of the footer cells; the other rows are not read.
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '0', '0');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '0', '0');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '0', '0');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#Tahoma, 9pt#PAGE-WIDTH: 214.6mm; PAGE-HEIGHT: 311.5mm#1cm', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('', '', '');
INSERT INTO [Reports] (cscname, cscusecmp, cscdescmp) VALUES ('#e3e3e3', '', '');

-- financial: FinancialListForm, its entry forms and FinancialPrintForm.
-- Creditor and Debtor documents share tblCredsDebs: DocType (the DocTypes value) tells them apart.
ALTER TABLE tblCredsDebs ADD COLUMN DocType INTEGER;
-- FinancialPrintForm prints the documents that FinancialListForm lists, under its own names: each
-- of its tables is the list's table under those names (number, mode = linked document, date, party,
-- description, amount, status and cheque columns that its queries select), and Users the users.
-- Status is the way of payment that it prints (1 cheque, 2 bank, 3 cash): the linked document's.
DROP TABLE Pays;
CREATE VIEW Pays AS SELECT ID AS PayID, ID AS Pay, LnkDocName AS ModeType, CreDate AS PayDate, ContName AS PayTo, DocName AS Description, MainRls AS Price, 0 AS ExtraPrice, UserID, NULL AS PayTraderID, CASE LnkDocName WHEN 'FinanceBill' THEN 1 WHEN 'Bankdesk' THEN 2 WHEN 'Cashdesk' THEN 3 ELSE 0 END AS Status, NULL AS CheckDate, ContName AS CheckTo, LnkDocNum AS CheckNumber FROM tblPays;
DROP TABLE Receiveds;
CREATE VIEW Receiveds AS SELECT ID AS ReceivedID, ID AS Pay, LnkDocName AS ModeType, CreDate AS ReceivedDate, ContName AS ReceivedFrom, DocName AS Description, MainRls AS Price, 0 AS ExtraPrice, UserID, NULL AS ReceivedTraderID, CASE LnkDocName WHEN 'FinanceBill' THEN 1 WHEN 'Bankdesk' THEN 2 WHEN 'Cashdesk' THEN 3 ELSE 0 END AS Status, NULL AS CheckDate, ContName AS CheckTo, LnkDocNum AS CheckNumber FROM tblReceived;
-- Costs is also DBHelper's costs, which counts them by bank and type (neither is kept by the list).
-- The type of a cost or an income is the name of its kind (tblCustIncomes).
DROP TABLE Costs;
CREATE VIEW Costs AS SELECT ID AS CostID, CreDate AS CostDate, (SELECT InCostName FROM tblCustIncomes WHERE tblCustIncomes.InCostID = tblCosts.InCostID) AS CostType, DocName AS Description, MainRls AS Price, UserID, NULL AS bank, InCostID AS ctid, 0 AS Status, 0 AS ExtraPrice FROM tblCosts;
DROP TABLE Incomes;
CREATE VIEW Incomes AS SELECT ID AS IncomeID, CreDate AS IncomeDate, (SELECT InCostName FROM tblCustIncomes WHERE tblCustIncomes.InCostID = tblIncomes.InCostID) AS IncomeType, DocName AS Description, MainRls AS Price, UserID, 0 AS Status, 0 AS ExtraPrice FROM tblIncomes;
DROP TABLE Harvests;
CREATE VIEW Harvests AS SELECT ID AS HarvestID, ID AS Pay, LnkDocName AS ModeType, CreDate AS HarvestDate, ContName AS BuyerName, DocName AS Description, MainRls AS Price, 0 AS ExtraPrice, UserID, NULL AS BuyerTraderID, CASE LnkDocName WHEN 'FinanceBill' THEN 1 WHEN 'Bankdesk' THEN 2 WHEN 'Cashdesk' THEN 3 ELSE 0 END AS Status, NULL AS CheckDate, ContName AS CheckTo, LnkDocNum AS CheckNumber FROM tblHarvestDocs;
DROP TABLE Funds;
CREATE VIEW Funds AS SELECT ID AS PayID, ID AS Pay, LnkDocName AS ModeType, CreDate AS PayDate, ContName AS DonatorName, DocName AS Description, MainRls AS Price, 0 AS ExtraPrice, UserID, NULL AS PayTraderID, CASE LnkDocName WHEN 'FinanceBill' THEN 1 WHEN 'Bankdesk' THEN 2 WHEN 'Cashdesk' THEN 3 ELSE 0 END AS Status, NULL AS CheckDate, ContName AS CheckTo, LnkDocNum AS CheckNumber FROM tblFundDocs;
DROP TABLE Users;
CREATE VIEW Users AS SELECT UserID, FirstName || ' ' || LastName AS UserFullname FROM tblUsers;
-- The tether price that FinancialPrintForm selects of a dealing.
ALTER TABLE Dealings ADD COLUMN PriceTiether DOUBLE;

-- invoices: the invoices of every list (FactorListForm.BuildTableSource; FactorKind is the list's
-- DocTypes value, DocType the confirmed/waiting state of CsIB.DocType), their rows as SellAddForm
-- writes them, and the code, stock kind and unit discount that the sale entries read of a product
-- (beside its price, Selected1PriceCash).
CREATE TABLE Factors (FactorID INTEGER PRIMARY KEY, FactorKind INTEGER, FactorNo INTEGER, DocDate DATETIME, DocType TEXT, CustID INTEGER, FactorDesc TEXT, FactorSumPrice DOUBLE DEFAULT 0, FactorSumDiscount DOUBLE DEFAULT 0, FactorSumDiscount2 DOUBLE DEFAULT 0, FactorSumAddition DOUBLE DEFAULT 0, FactorSumReduction DOUBLE DEFAULT 0, FactorTaxRate DOUBLE DEFAULT 0, FactorSumTax DOUBLE DEFAULT 0, FactorSumAll DOUBLE DEFAULT 0, FactorType BIT DEFAULT 0, PreFactorNo INTEGER DEFAULT 0, PreFactorPrice DOUBLE DEFAULT 0, PreFactorPrice1 DOUBLE DEFAULT 0, PreFactorCurrency INTEGER DEFAULT 0, PreFactorRate TEXT DEFAULT '', UserID INTEGER);
CREATE TABLE FactorItems (FactorID INTEGER, RowNo INTEGER, ProductID INTEGER, ProductName TEXT, Quantity DOUBLE, Fee DOUBLE, RowSum DOUBLE, Discount DOUBLE, Charges DOUBLE, Rate DOUBLE, RowSubSum DOUBLE);
ALTER TABLE Products ADD COLUMN code TEXT;
ALTER TABLE Products ADD COLUMN StockKind INTEGER DEFAULT 0;
ALTER TABLE Products ADD COLUMN UnitDiscount DOUBLE DEFAULT 0;

-- screens: the base lists of src/EasyAccounting/Framework, Tools, About and Assets (TableListForm).
-- Cost and income kinds share tblCustIncomes, which the cost and income lists join: a name, and the
-- kind (0 cost, 1 income) that CostTypeListForm and IncomeTypeListForm list.
ALTER TABLE tblCustIncomes ADD COLUMN InCostName TEXT;
ALTER TABLE tblCustIncomes ADD COLUMN InCostKind INTEGER;
-- The cheque books whose IDs the cheques keep (easy_accounting_checks.Check_CheckBook_ID).
CREATE TABLE easy_accounting_checkbooks (CheckBook_ID INTEGER PRIMARY KEY, CheckBook_Number TEXT, CheckBook_BankName TEXT);
CREATE TABLE tblComments (CommentID INTEGER PRIMARY KEY, CommentText TEXT);
CREATE TABLE tblAssets (AssetID INTEGER PRIMARY KEY, AssetName TEXT, AssetDesc TEXT);
-- The backup dates are kept beside the backup rows of Settings (Val2 of rows 5 and 21), where
-- DisplayInfo reads them, so nothing writes these two columns now.
ALTER TABLE tblSettings DROP COLUMN LastBackup;
ALTER TABLE tblSettings DROP COLUMN LastBackupWeb;

-- stock: the products, groups and invoices that the screens save, under the names of the first-commit
-- readers (ProductKardeksReportForm, BackReportForm, ProductPriceForm). The groups are tblSubGroup and
-- their sub-groups tblSubGroupItem (GroupListForm, SubListForm), which are also the price groups: a
-- product's sub-group (stid) is its price sub-group. Product.code is the product's number (Products.id),
-- as the product list shows it and the kardex reads it (an integer). A product of no sub-group (stid 0)
-- stands in the sub-group -1, a row that no group holds, so that the kardex's inner join keeps it.
DROP TABLE ProductGroup;
CREATE VIEW ProductGroup AS SELECT ID AS id, GroupName AS title FROM tblSubGroup;
DROP TABLE PriceGroups;
CREATE VIEW PriceGroups AS SELECT ID AS id, GroupName AS title FROM tblSubGroup;
DROP TABLE ProductSubGroup;
CREATE VIEW ProductSubGroup AS SELECT ID AS id, SubGroupName AS title, SubGroup AS parent_id, SubGroup AS ProductGroupID FROM tblSubGroupItem UNION ALL SELECT -1, '', NULL, NULL;
DROP TABLE Product;
CREATE VIEW Product AS SELECT Products.id AS ID, Products.title AS Name, Products.id AS code, Products.title AS title, units.title AS unit, NULL AS subunit, NULL AS ratio, Products.title AS fulltitle, CASE WHEN Products.stid > 0 THEN Products.stid ELSE -1 END AS ProductGroupID, 0 AS FirstCount FROM Products LEFT JOIN units ON Products.uid = units.id;
DROP TABLE Factor;
CREATE VIEW Factor AS SELECT FactorID AS ID, DocDate AS FactorDate FROM Factors;
-- The rows of the invoices that move stock, by the kardex's FactorType: 1 bought (BuyFactor), 2 gone
-- out (SellFactor, and BackFactor, a purchase given back), 3 returned in (ReturnFactor, a sale brought back).
DROP TABLE ProductCounting;
CREATE VIEW ProductCounting AS SELECT FactorItems.FactorID AS FactorID, FactorItems.ProductID AS ProductID, FactorItems.Quantity AS [Count], CASE Factors.FactorKind WHEN 1 THEN 1 WHEN 5 THEN 3 ELSE 2 END AS FactorType FROM FactorItems INNER JOIN Factors ON FactorItems.FactorID = Factors.FactorID WHERE Factors.FactorKind IN (1, 2, 4, 5);

-- documents: a fund member is a person of the persons list (the store tblCusts), so that a deposit or
-- withdrawal of a person is listed under its name (FinancialListForm joins tblFundMembers on MemberID).
DROP TABLE tblFundMembers;
CREATE VIEW tblFundMembers AS SELECT CustID AS MemberID, StfName FROM tblCusts;

-- Cheques: one store, easy_accounting_checks (src/ValdaLor/Classes/Check.cs), received on its credit
-- side, paid on its debit side; FinancialPrintForm reads them as SellChecks and BuyChecks.
DROP TABLE SellChecks;
CREATE VIEW SellChecks AS SELECT Check_ID AS PayID, Check_Number AS Pay, Check_IssueDate AS DatePay, Check_Status AS STATUS, Check_Price AS Price, 0 AS Discount, User_ID AS UserID, Creditor_PersonID AS SellerID FROM easy_accounting_checks WHERE Financial_CreditorFinanceID IS NOT NULL;
DROP TABLE BuyChecks;
CREATE VIEW BuyChecks AS SELECT Check_ID AS PayID, Check_Number AS Pay, Check_IssueDate AS DatePay, Check_Status AS STATUS, Check_Price AS Price, 0 AS Discount, User_ID AS UserID, Debtor_PersonID AS BuyerID FROM easy_accounting_checks WHERE Financial_DebtorFinanceID IS NOT NULL;

-- documents-data, reports: the receipt report (src/EasyAccounting/Report/ReceiveReportForm.cs) reads
-- the receipts that the receipt form saves (tblReceived) and the persons of the person list (tblCusts)
-- under its own names. A receipt's slip number is its number, its two dates its date, its bank the
-- row of Banks_Tbl (the bank list) whose name the receipt keeps in BankAccNo, and its type 2
-- (واگذار) when it came by cheque, else 1 (حاضر): the two types of Receive_Type.
DROP TABLE Receive_Temp_Tbl;
CREATE VIEW Receive_Temp_Tbl AS SELECT ID AS Number_Fish, CreDate AS Date_Pass, CustID AS Receiver_Sender_Id, MainRls AS Amount, CASE LnkDocName WHEN 'FinanceBill' THEN 2 ELSE 1 END AS Code_Type, (SELECT Bank_Id FROM Banks_Tbl WHERE Bank_Name = tblReceived.BankAccNo) AS Bank_Id, DocName AS Summary, CreDate AS Date_Doc FROM tblReceived;
DROP TABLE Receive_Type;
CREATE VIEW Receive_Type AS SELECT 1 AS Type_Id, 'حاضر' AS Type_Name UNION ALL SELECT 2, 'واگذار';
DROP TABLE Persons;
CREATE VIEW Persons AS SELECT CustID AS Code_Master, StfName AS Name_Master FROM tblCusts;

-- The phone book (Tools.TellListForm) keeps the persons' mobiles in the store of persons, and
-- tblStaffs, which the text messages read (a document's by its StfID, the person's id), is that store.
ALTER TABLE tblCusts ADD COLUMN StfMobile TEXT;
DROP TABLE tblStaffs;
CREATE VIEW tblStaffs AS SELECT CustID AS StfID, StfName, StfMobile FROM tblCusts;
