-- MariaDB schema of EF30BookEntities: the tables (written by scripts/genmeta.py) and the stored procedures.
SET FOREIGN_KEY_CHECKS=0;
DROP TABLE IF EXISTS `Address`;
DROP TABLE IF EXISTS `Adver`;
DROP TABLE IF EXISTS `AdverType`;
DROP TABLE IF EXISTS `Bank`;
DROP TABLE IF EXISTS `Banner`;
DROP TABLE IF EXISTS `Basket`;
DROP TABLE IF EXISTS `Bon`;
DROP TABLE IF EXISTS `BonNumber`;
DROP TABLE IF EXISTS `Bon_Item`;
DROP TABLE IF EXISTS `Campaign`;
DROP TABLE IF EXISTS `CampaignDetail`;
DROP TABLE IF EXISTS `Category`;
DROP TABLE IF EXISTS `City`;
DROP TABLE IF EXISTS `Comment`;
DROP TABLE IF EXISTS `Contact`;
DROP TABLE IF EXISTS `ContactTypeTbl`;
DROP TABLE IF EXISTS `DeliverySchedule`;
DROP TABLE IF EXISTS `Device`;
DROP TABLE IF EXISTS `DistanceType`;
DROP TABLE IF EXISTS `Edition`;
DROP TABLE IF EXISTS `EmailBank`;
DROP TABLE IF EXISTS `EmailBankType`;
DROP TABLE IF EXISTS `Favorite`;
DROP TABLE IF EXISTS `FirstSubject`;
DROP TABLE IF EXISTS `GiftText`;
DROP TABLE IF EXISTS `IODetail`;
DROP TABLE IF EXISTS `IOHeader`;
DROP TABLE IF EXISTS `Item`;
DROP TABLE IF EXISTS `ItemType`;
DROP TABLE IF EXISTS `Item_Like`;
DROP TABLE IF EXISTS `Item_MailToFriend`;
DROP TABLE IF EXISTS `Item_Medal`;
DROP TABLE IF EXISTS `Item_SocialState`;
DROP TABLE IF EXISTS `Language`;
DROP TABLE IF EXISTS `LetMeKnow`;
DROP TABLE IF EXISTS `LetMeKnowType`;
DROP TABLE IF EXISTS `Maker`;
DROP TABLE IF EXISTS `Medal`;
DROP TABLE IF EXISTS `Member`;
DROP TABLE IF EXISTS `News`;
DROP TABLE IF EXISTS `NewsType`;
DROP TABLE IF EXISTS `NoBook`;
DROP TABLE IF EXISTS `OrderItem_Detail`;
DROP TABLE IF EXISTS `OrderItem_Header`;
DROP TABLE IF EXISTS `PaymentType`;
DROP TABLE IF EXISTS `PeriodicDiscount`;
DROP TABLE IF EXISTS `PeriodicDiscount_Items`;
DROP TABLE IF EXISTS `Province`;
DROP TABLE IF EXISTS `QuoteOfBook`;
DROP TABLE IF EXISTS `ReadStatus`;
DROP TABLE IF EXISTS `Refferal`;
DROP TABLE IF EXISTS `Region`;
DROP TABLE IF EXISTS `SecSubject`;
DROP TABLE IF EXISTS `Section`;
DROP TABLE IF EXISTS `SectionDetail`;
DROP TABLE IF EXISTS `SendPrice`;
DROP TABLE IF EXISTS `SendWeightType`;
DROP TABLE IF EXISTS `SendingType`;
DROP TABLE IF EXISTS `SocialType`;
DROP TABLE IF EXISTS `Statistic`;
DROP TABLE IF EXISTS `StoreQuantity`;
DROP TABLE IF EXISTS `Translator`;
DROP TABLE IF EXISTS `Writer`;
CREATE TABLE `Address` (`Address_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Person` TEXT, `PostalCode` TEXT, `Mobile` TEXT, `Phone` TEXT, `Address1` TEXT, `Member_Id` INT, `City_Id` INT, `Region_Id` INT);
CREATE TABLE `Adver` (`Adver_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Active` TINYINT(1), `StartDate` TEXT, `StartTime` DATETIME NOT NULL, `FinishDate` TEXT, `FinishTime` DATETIME NOT NULL, `Priority` INT, `Title` TEXT, `PicAddr` TEXT, `Link` TEXT, `AdverType_Id` INT, `Category_Id` INT);
CREATE TABLE `AdverType` (`AdverType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE `Bank` (`Bank_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Title` TEXT, `LogoUrl` TEXT, `ShowInSite` TINYINT(1));
CREATE TABLE `Banner` (`Banner_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Enable` TINYINT(1), `Priority` INT, `Title` TEXT, `PicAddr` TEXT, `Link` TEXT, `Category_Id` INT, `Section_Id` INT);
CREATE TABLE `Basket` (`Basket_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Quantity` INT NOT NULL, `Member_Id` INT, `Item_Id` INT, `Edition_Id` INT);
CREATE TABLE `Bon` (`Bon_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `BonType` TINYINT UNSIGNED, `forSpecialItems` TINYINT(1) NOT NULL, `BuyAmount` DECIMAL(18,2));
CREATE TABLE `BonNumber` (`BonNumber_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Number` TEXT, `Bon_Id` INT);
CREATE TABLE `Bon_Item` (`BonItem_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Bon_Id` INT, `Item_Id` INT);
CREATE TABLE `Campaign` (`Campaign_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `CampaignTitle` TEXT, `CampaignDesc` TEXT, `Enable` TINYINT(1), `StartDate` TEXT, `StartTime` TEXT, `FinishDate` TEXT, `FinishTime` TEXT);
CREATE TABLE `CampaignDetail` (`CampaignDetail_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Campaign_Id` INT, `Item_Id` INT);
CREATE TABLE `Category` (`Category_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `CategoryTitle` TEXT, `IsMobile` TINYINT(1) NOT NULL, `Desc` TEXT, `Table_Id` TEXT);
CREATE TABLE `City` (`City_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `CityName` TEXT, `DistanceType_Id` INT, `Province_Id` INT);
CREATE TABLE `Comment` (`Comment_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `IsAllowToShow` TINYINT(1) NOT NULL, `CommentText` TEXT, `CreateDate` TEXT, `Member_Id` INT, `Item_Id` INT, `CommentParent_Id` INT);
CREATE TABLE `Contact` (`Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `ContactTypeTbl_Id` INT);
CREATE TABLE `ContactTypeTbl` (`ContactType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Title` TEXT);
CREATE TABLE `DeliverySchedule` (`Schedule_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Title` TEXT, `Description` TEXT, `ShowInSite` TINYINT(1), `CreateDate` DATETIME, `Priority` INT);
CREATE TABLE `Device` (`Device_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE `DistanceType` (`DistanceType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE `Edition` (`Edition_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `EditionNo` INT NOT NULL, `EditionDate` TEXT, `PageNo` INT, `BookSize` TEXT, `BookCover` TEXT, `SalePrice` INT, `Weight` INT, `Item_Id` INT);
CREATE TABLE `EmailBank` (`Email_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Email` TEXT, `EmailBankType_Id` INT);
CREATE TABLE `EmailBankType` (`Type_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE `Favorite` (`Favorite_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Edition_Id` INT, `Member_Id` INT NOT NULL, `Item_Id` INT NOT NULL, `CreateDate` TEXT, `CreateTime` TEXT, `Item_Like_Id` INT, `ReadStatus_Id` INT);
CREATE TABLE `FirstSubject` (`FirstSubject_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `Category_Id` INT);
CREATE TABLE `GiftText` (`GiftText_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Text` TEXT);
CREATE TABLE `IODetail` (`IODetail_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Quantity` INT, `Price` DECIMAL(18,2), `DiscountPercent` INT, `RowSum` DECIMAL(18,2), `IOHeader_Id` INT, `Item_Id` INT, `Edition_Id` INT);
CREATE TABLE `IOHeader` (`IOHeader_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `pDate` TEXT, `Time` DATETIME, `TotalPrice` DECIMAL(18,2), `Payment` DECIMAL(18,2), `Discount` DECIMAL(18,2), `Desc` TEXT, `RefCode` TEXT, `ResCode` TEXT, `Type_Id` TINYINT UNSIGNED, `IsGoBank` TINYINT(1), `LocalStatus` TINYINT UNSIGNED, `SendingStatus` TINYINT UNSIGNED, `Editable` TINYINT(1), `OtherCost` DECIMAL(18,2) NOT NULL, `GiftMessage` TEXT, `Description` TEXT, `Bank_Id` INT, `BonNumber_Id` INT, `IOHeaderParent_Id` INT, `Member_Id` INT, `SendingType_Id` INT, `Address_Id` INT, `PaymentType_Id` INT, `DeliverySchedule_Id` INT);
CREATE TABLE `Item` (`Item_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `OrginalName` TEXT, `ISBN` TEXT, `WithoutSpace` TEXT, `AdminScore` INT NOT NULL, `ShowCounter` INT, `ShowInSite` TINYINT(1), `ScoreCount` INT, `ScoreSum` INT, `ItemScore` DOUBLE, `CountOfSale` INT, `CountOfLike` INT, `CountOfDislike` INT, `CountOfWish` INT, `CountOfRead` INT, `MaxEdition_Id` INT, `FirstSubject_Id` INT, `Language_Id` SMALLINT, `Maker_Id` INT, `Writer_Id` INT, `SecSubject_Id` INT, `Translator_Id` INT, `ItemType_Id` SMALLINT);
CREATE TABLE `ItemType` (`ItemType_Id` SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `bookType` TINYINT(1) NOT NULL);
CREATE TABLE `Item_Like` (`Like_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Item_Id` INT NOT NULL, `Edition_Id` INT NOT NULL, `LikedOrNot` TINYINT(1) NOT NULL, `Member_Id` INT);
CREATE TABLE `Item_MailToFriend` (`Friend_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `FriendName` TEXT, `FriendEmail` TEXT, `Item_Id` INT, `Member_Id` INT);
CREATE TABLE `Item_Medal` (`IM_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Item_Id` INT);
CREATE TABLE `Item_SocialState` (`SocialState_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `ShareCounter` INT NOT NULL, `SocialType_Id` INT, `Item_Id` INT);
CREATE TABLE `Language` (`Language_Id` SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT);
CREATE TABLE `LetMeKnow` (`LetMeKnow_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Edition_Id` INT NOT NULL, `RegisterDate` TEXT, `RegisterTime` DATETIME NOT NULL, `Reported` TINYINT(1) NOT NULL, `IsWating` TINYINT(1), `Item_Id` INT, `LetMeKnowType_Id` INT, `Member_Id` INT);
CREATE TABLE `LetMeKnowType` (`LetMeKnowType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `LetMeKnowTypeTitle` TEXT);
CREATE TABLE `Maker` (`Maker_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `City_Id` SMALLINT, `NonActive` TINYINT(1), `Email` TEXT, `WithoutSpace` TEXT, `pDate` TEXT, `ScoreCount` INT, `ScoreSum` INT, `Active` TINYINT(1), `Description` TEXT, `Priority` INT);
CREATE TABLE `Medal` (`Medal_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `PicAddr` TEXT);
CREATE TABLE `Member` (`Member_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `Email` TEXT, `UserName` TEXT, `Family` TEXT, `Password` TEXT, `Mobile` TEXT, `Tell` TEXT, `BirthDate` TEXT, `RegisterDate` TEXT);
CREATE TABLE `News` (`News_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Title` TEXT, `NewsTitle` TEXT, `Enable` TINYINT(1) NOT NULL, `pDate` TEXT, `pTime` TEXT, `SmallPicAddr` TEXT, `LargePicAddr` TEXT, `Abstract` TEXT, `SourceLink` TEXT);
CREATE TABLE `NewsType` (`NewsType_Id` TINYINT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY, `News_Id` INT);
CREATE TABLE `NoBook` (`Item_Id` INT NOT NULL PRIMARY KEY, `SalePrice` INT NOT NULL, `Desc` TEXT, `DefaultDiscount` DOUBLE NOT NULL, `Weight` INT, `pDate` TEXT, `PicAddr` TEXT, `NoBookShowInSite` TINYINT(1), `NoBookQuantity` INT);
CREATE TABLE `OrderItem_Detail` (`OrderItemDetail_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `ItemName` TEXT, `ItemWriter` TEXT, `ItemTranslator` TEXT, `ItemMaker` TEXT, `ItemDesc` TEXT, `RequestCount` INT NOT NULL, `CreateDate` TEXT, `CreateTime` TEXT, `OrderItem_Header_Id` INT, `Item_Id` INT, `Edition_Id` INT);
CREATE TABLE `OrderItem_Header` (`OrderHeader_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `MemberName` TEXT, `MemberFamily` TEXT, `MemberTell` TEXT, `MemberMobile` TEXT, `MemberPostalCode` TEXT, `memberAddres` TEXT, `MemberDesc` TEXT, `RequestDate` TEXT, `RequestTime` TEXT, `Member_Id` INT);
CREATE TABLE `PaymentType` (`PaymentType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Title` TEXT, `ShowInSite` TINYINT(1), `LogoUrl` TEXT, `Desc` TEXT, `Priority` INT NOT NULL);
CREATE TABLE `PeriodicDiscount` (`PeriodicDiscount_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `IsActive` TINYINT(1), `StartDate` TEXT, `StartTime` TEXT, `EndDate` TEXT, `EndTime` TEXT);
CREATE TABLE `PeriodicDiscount_Items` (`PeriodicDiscount_Items_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Discount` DOUBLE NOT NULL, `Item_Id` INT, `Edition_Id` INT, `PeriodicDiscount_Id` INT);
CREATE TABLE `Province` (`Province_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `ProvinceName` TEXT);
CREATE TABLE `QuoteOfBook` (`Quote_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Quote` TEXT, `Edition_Id` INT NOT NULL, `LikeCount` INT NOT NULL, `IsAllowToShow` TINYINT(1) NOT NULL, `CreateDate` DATETIME NOT NULL, `CreatePersianDate` TEXT, `CreateTime` TEXT, `Item_Id` INT, `Member_Id` INT);
CREATE TABLE `ReadStatus` (`ReadStatus_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE `Refferal` (`Refferal_id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `RefCode` TEXT, `Status` INT NOT NULL, `SignedMember_Id` INT NOT NULL);
CREATE TABLE `Region` (`Region_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Enable` TINYINT(1), `City_Id` INT);
CREATE TABLE `SecSubject` (`SecSubject_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `Discount` SMALLINT NOT NULL, `Priority` INT);
CREATE TABLE `Section` (`Section_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `SectionName` TEXT, `Category_Id` INT, `MaxItem` INT);
CREATE TABLE `SectionDetail` (`SectionDetail_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Section_Id` INT, `Item_Id` INT, `Edition_Id` INT, `NoBook_Id` INT);
CREATE TABLE `SendPrice` (`Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `MinWeight` TEXT, `MaxWeight` TEXT, `Price` TEXT, `DistanceType_Id` INT, `SendWeightType_Id` INT);
CREATE TABLE `SendWeightType` (`WeightType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `ShowInSite` TINYINT(1));
CREATE TABLE `SendingType` (`SendingType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `SendingTypeTitle` TEXT, `IsActive` TINYINT(1), `Price` DECIMAL(18,2), `Desc` TEXT, `Description` TEXT, `IsSendWeightType` TINYINT(1), `SendWeightType_Id` INT);
CREATE TABLE `SocialType` (`SocialType_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE `Statistic` (`S_Id` BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, `pDate` TEXT, `Time` DATETIME, `Member_Id` INT);
CREATE TABLE `StoreQuantity` (`StoreQuantity_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Quantity` INT NOT NULL, `Edition_Id` INT, `Item_Id` INT);
CREATE TABLE `Translator` (`Translator_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `Desc` TEXT, `Active` TINYINT(1), `Description` TEXT);
CREATE TABLE `Writer` (`Writer_Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Name` TEXT, `Desc` TEXT, `Priority` INT);
ALTER TABLE `Address` ADD CONSTRAINT `FK_Address_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Address` ADD CONSTRAINT `FK_Address_City` FOREIGN KEY (`City_Id`) REFERENCES `City` (`City_Id`);
ALTER TABLE `Address` ADD CONSTRAINT `FK_Address_Region` FOREIGN KEY (`Region_Id`) REFERENCES `Region` (`Region_Id`);
ALTER TABLE `Adver` ADD CONSTRAINT `FK_Adver_AdverType` FOREIGN KEY (`AdverType_Id`) REFERENCES `AdverType` (`AdverType_Id`);
ALTER TABLE `Adver` ADD CONSTRAINT `FK_Adver_Category` FOREIGN KEY (`Category_Id`) REFERENCES `Category` (`Category_Id`);
ALTER TABLE `Banner` ADD CONSTRAINT `FK_Banner_Category` FOREIGN KEY (`Category_Id`) REFERENCES `Category` (`Category_Id`);
ALTER TABLE `Banner` ADD CONSTRAINT `FK_Banner_Section` FOREIGN KEY (`Section_Id`) REFERENCES `Section` (`Section_Id`);
ALTER TABLE `Basket` ADD CONSTRAINT `FK_Basket_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Basket` ADD CONSTRAINT `FK_Basket_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `Basket` ADD CONSTRAINT `FK_Basket_Edition` FOREIGN KEY (`Edition_Id`) REFERENCES `Edition` (`Edition_Id`);
ALTER TABLE `BonNumber` ADD CONSTRAINT `FK_BonNumber_Bon` FOREIGN KEY (`Bon_Id`) REFERENCES `Bon` (`Bon_Id`);
ALTER TABLE `Bon_Item` ADD CONSTRAINT `FK_Bon_Item_Bon` FOREIGN KEY (`Bon_Id`) REFERENCES `Bon` (`Bon_Id`);
ALTER TABLE `Bon_Item` ADD CONSTRAINT `FK_Bon_Item_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `CampaignDetail` ADD CONSTRAINT `FK_CampaignDetail_Campaign` FOREIGN KEY (`Campaign_Id`) REFERENCES `Campaign` (`Campaign_Id`);
ALTER TABLE `CampaignDetail` ADD CONSTRAINT `FK_CampaignDetail_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `City` ADD CONSTRAINT `FK_City_Province` FOREIGN KEY (`Province_Id`) REFERENCES `Province` (`Province_Id`);
ALTER TABLE `Comment` ADD CONSTRAINT `FK_Comment_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Comment` ADD CONSTRAINT `FK_Comment_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `Comment` ADD CONSTRAINT `FK_Comment_CommentParent` FOREIGN KEY (`CommentParent_Id`) REFERENCES `Comment` (`Comment_Id`);
ALTER TABLE `Contact` ADD CONSTRAINT `FK_Contact_ContactTypeTbl` FOREIGN KEY (`ContactTypeTbl_Id`) REFERENCES `ContactTypeTbl` (`ContactType_Id`);
ALTER TABLE `Edition` ADD CONSTRAINT `FK_Edition_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `EmailBank` ADD CONSTRAINT `FK_EmailBank_EmailBankType` FOREIGN KEY (`EmailBankType_Id`) REFERENCES `EmailBankType` (`Type_Id`);
ALTER TABLE `Favorite` ADD CONSTRAINT `FK_Favorite_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `Favorite` ADD CONSTRAINT `FK_Favorite_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Favorite` ADD CONSTRAINT `FK_Favorite_Item_Like` FOREIGN KEY (`Item_Like_Id`) REFERENCES `Item_Like` (`Like_Id`);
ALTER TABLE `Favorite` ADD CONSTRAINT `FK_Favorite_ReadStatus` FOREIGN KEY (`ReadStatus_Id`) REFERENCES `ReadStatus` (`ReadStatus_Id`);
ALTER TABLE `IODetail` ADD CONSTRAINT `FK_IODetail_IOHeader` FOREIGN KEY (`IOHeader_Id`) REFERENCES `IOHeader` (`IOHeader_Id`);
ALTER TABLE `IODetail` ADD CONSTRAINT `FK_IODetail_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `IODetail` ADD CONSTRAINT `FK_IODetail_Edition` FOREIGN KEY (`Edition_Id`) REFERENCES `Edition` (`Edition_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_Bank` FOREIGN KEY (`Bank_Id`) REFERENCES `Bank` (`Bank_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_BonNumber` FOREIGN KEY (`BonNumber_Id`) REFERENCES `BonNumber` (`BonNumber_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_IOHeaderParent` FOREIGN KEY (`IOHeaderParent_Id`) REFERENCES `IOHeader` (`IOHeader_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_SendingType` FOREIGN KEY (`SendingType_Id`) REFERENCES `SendingType` (`SendingType_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_Address` FOREIGN KEY (`Address_Id`) REFERENCES `Address` (`Address_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_PaymentType` FOREIGN KEY (`PaymentType_Id`) REFERENCES `PaymentType` (`PaymentType_Id`);
ALTER TABLE `IOHeader` ADD CONSTRAINT `FK_IOHeader_DeliverySchedule` FOREIGN KEY (`DeliverySchedule_Id`) REFERENCES `DeliverySchedule` (`Schedule_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_FirstSubject` FOREIGN KEY (`FirstSubject_Id`) REFERENCES `FirstSubject` (`FirstSubject_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_Language` FOREIGN KEY (`Language_Id`) REFERENCES `Language` (`Language_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_Maker` FOREIGN KEY (`Maker_Id`) REFERENCES `Maker` (`Maker_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_Writer` FOREIGN KEY (`Writer_Id`) REFERENCES `Writer` (`Writer_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_SecSubject` FOREIGN KEY (`SecSubject_Id`) REFERENCES `SecSubject` (`SecSubject_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_Translator` FOREIGN KEY (`Translator_Id`) REFERENCES `Translator` (`Translator_Id`);
ALTER TABLE `Item` ADD CONSTRAINT `FK_Item_ItemType` FOREIGN KEY (`ItemType_Id`) REFERENCES `ItemType` (`ItemType_Id`);
ALTER TABLE `Item_Like` ADD CONSTRAINT `FK_Item_Like_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Item_Like` ADD CONSTRAINT `FK_Item_Like_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `Item_MailToFriend` ADD CONSTRAINT `FK_Item_MailToFriend_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `Item_MailToFriend` ADD CONSTRAINT `FK_Item_MailToFriend_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Item_Medal` ADD CONSTRAINT `FK_Item_Medal_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `Item_SocialState` ADD CONSTRAINT `FK_Item_SocialState_SocialType` FOREIGN KEY (`SocialType_Id`) REFERENCES `SocialType` (`SocialType_Id`);
ALTER TABLE `Item_SocialState` ADD CONSTRAINT `FK_Item_SocialState_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `LetMeKnow` ADD CONSTRAINT `FK_LetMeKnow_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `LetMeKnow` ADD CONSTRAINT `FK_LetMeKnow_LetMeKnowType` FOREIGN KEY (`LetMeKnowType_Id`) REFERENCES `LetMeKnowType` (`LetMeKnowType_Id`);
ALTER TABLE `LetMeKnow` ADD CONSTRAINT `FK_LetMeKnow_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `NewsType` ADD CONSTRAINT `FK_NewsType_News` FOREIGN KEY (`News_Id`) REFERENCES `News` (`News_Id`);
ALTER TABLE `NoBook` ADD CONSTRAINT `FK_NoBook_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `OrderItem_Detail` ADD CONSTRAINT `FK_OrderItem_Detail_OrderItem_Header` FOREIGN KEY (`OrderItem_Header_Id`) REFERENCES `OrderItem_Header` (`OrderHeader_Id`);
ALTER TABLE `OrderItem_Detail` ADD CONSTRAINT `FK_OrderItem_Detail_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `OrderItem_Detail` ADD CONSTRAINT `FK_OrderItem_Detail_Edition` FOREIGN KEY (`Edition_Id`) REFERENCES `Edition` (`Edition_Id`);
ALTER TABLE `OrderItem_Header` ADD CONSTRAINT `FK_OrderItem_Header_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `PeriodicDiscount_Items` ADD CONSTRAINT `FK_PeriodicDiscount_Items_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `PeriodicDiscount_Items` ADD CONSTRAINT `FK_PeriodicDiscount_Items_Edition` FOREIGN KEY (`Edition_Id`) REFERENCES `Edition` (`Edition_Id`);
ALTER TABLE `PeriodicDiscount_Items` ADD CONSTRAINT `FK_PeriodicDiscount_Items_PeriodicDiscount` FOREIGN KEY (`PeriodicDiscount_Id`) REFERENCES `PeriodicDiscount` (`PeriodicDiscount_Id`);
ALTER TABLE `QuoteOfBook` ADD CONSTRAINT `FK_QuoteOfBook_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `QuoteOfBook` ADD CONSTRAINT `FK_QuoteOfBook_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `Region` ADD CONSTRAINT `FK_Region_City` FOREIGN KEY (`City_Id`) REFERENCES `City` (`City_Id`);
ALTER TABLE `Section` ADD CONSTRAINT `FK_Section_Category` FOREIGN KEY (`Category_Id`) REFERENCES `Category` (`Category_Id`);
ALTER TABLE `SectionDetail` ADD CONSTRAINT `FK_SectionDetail_Section` FOREIGN KEY (`Section_Id`) REFERENCES `Section` (`Section_Id`);
ALTER TABLE `SectionDetail` ADD CONSTRAINT `FK_SectionDetail_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `SectionDetail` ADD CONSTRAINT `FK_SectionDetail_Edition` FOREIGN KEY (`Edition_Id`) REFERENCES `Edition` (`Edition_Id`);
ALTER TABLE `SectionDetail` ADD CONSTRAINT `FK_SectionDetail_NoBook` FOREIGN KEY (`NoBook_Id`) REFERENCES `NoBook` (`Item_Id`);
ALTER TABLE `SendPrice` ADD CONSTRAINT `FK_SendPrice_DistanceType` FOREIGN KEY (`DistanceType_Id`) REFERENCES `DistanceType` (`DistanceType_Id`);
ALTER TABLE `SendPrice` ADD CONSTRAINT `FK_SendPrice_SendWeightType` FOREIGN KEY (`SendWeightType_Id`) REFERENCES `SendWeightType` (`WeightType_Id`);
ALTER TABLE `SendingType` ADD CONSTRAINT `FK_SendingType_SendWeightType` FOREIGN KEY (`SendWeightType_Id`) REFERENCES `SendWeightType` (`WeightType_Id`);
ALTER TABLE `Statistic` ADD CONSTRAINT `FK_Statistic_Member` FOREIGN KEY (`Member_Id`) REFERENCES `Member` (`Member_Id`);
ALTER TABLE `StoreQuantity` ADD CONSTRAINT `FK_StoreQuantity_Edition` FOREIGN KEY (`Edition_Id`) REFERENCES `Edition` (`Edition_Id`);
ALTER TABLE `StoreQuantity` ADD CONSTRAINT `FK_StoreQuantity_Item` FOREIGN KEY (`Item_Id`) REFERENCES `Item` (`Item_Id`);
ALTER TABLE `FirstSubject` ADD CONSTRAINT `FK_Category_FirstSubjects` FOREIGN KEY (`Category_Id`) REFERENCES `Category` (`Category_Id`);
SET FOREIGN_KEY_CHECKS=1;
-- Stored procedures
-- The procedures the repositories call through ObjectContext.ExecuteFunction, with the SQL Server names and parameters.
-- Lists: PageNumber is 1-based with recordCount rows a page, countResult the number of matching rows before paging;
-- sortType a SortByText name (Price, EditionDate, VisitCount, ItemScore) or its Persian label, sortStyle/sortOrder
-- 1 = ascending, otherwise descending; withInventoryOnly keeps items in stock, withMedalsOnly items with
-- an Item_Medal. Only items with ShowInSite (and NoBookShowInSite not cleared) are listed. TypeList: 1 books only,
-- 2 other goods only, anything else all. Id filters: 0 (or '' for lists of ids) = any. store_Id and midSubject_Id
-- are not applied: the model has no Store column on StoreQuantity and no MiddleSubject table.
SET NAMES utf8mb4;
DELIMITER //
-- A time as Persian 'yyyy/MM/dd HH:mm' text, the date as PersianCalendar.ConvertToPersianDate writes it (33-year cycles)
DROP FUNCTION IF EXISTS PersianNow //
CREATE FUNCTION PersianNow(g DATETIME) RETURNS CHAR(16) NOT DETERMINISTIC BEGIN
  DECLARE d INT DEFAULT TO_DAYS(g) + 355667;
  DECLARE y INT DEFAULT 33 * (d DIV 12053) + 4 * (d MOD 12053 DIV 1461) - 1595;
  SET d = d MOD 12053 MOD 1461;
  IF d > 365 THEN SET y = y + (d - 1) DIV 365, d = (d - 1) MOD 365; END IF;
  RETURN CONCAT(y, '/', LPAD(IF(d < 186, 1 + d DIV 31, 7 + (d - 186) DIV 30), 2, '0'), '/', LPAD(1 + IF(d < 186, d MOD 31, (d - 186) MOD 30), 2, '0'), DATE_FORMAT(g, ' %H:%i'));
END //
DELIMITER ;

-- One row per visible item with its newest edition: the columns of ItemResult and SiteSearchNormalResult and those
-- the procedures filter on. Prices come from the edition, else from NoBook. DiscountPrice applies the active
-- periodic discount running now (both ends included, as in GetSiteDiscountItems), else the NoBook default discount,
-- else the second subject's.
CREATE OR REPLACE VIEW vSiteItem AS
SELECT b.*, ROUND(b.Price * (100 - b.Discount) / 100) AS DiscountPrice FROM (
  SELECT i.Item_Id, i.Name AS ItemName, i.OrginalName, i.ISBN, COALESCE(e.Edition_Id, 0) AS Edition_Id, e.EditionNo,
    e.EditionDate, i.Writer_Id, w.Name AS Writer, i.Translator_Id, tr.Name AS Translator, i.Maker_Id,
    mk.Name AS Maker, i.Language_Id, COALESCE(e.SalePrice, nb.SalePrice, 0) AS Price,
    COALESCE((SELECT MAX(p.Discount) FROM PeriodicDiscount_Items p JOIN PeriodicDiscount d USING (PeriodicDiscount_Id)
      WHERE p.Item_Id = i.Item_Id AND d.IsActive = 1
        AND PersianNow(NOW()) BETWEEN CONCAT_WS(' ', d.StartDate, d.StartTime) AND CONCAT_WS(' ', d.EndDate, IFNULL(d.EndTime, '99'))), nb.DefaultDiscount, s.Discount, 0) AS Discount,
    COALESCE((SELECT SUM(q.Quantity) FROM StoreQuantity q WHERE q.Item_Id = i.Item_Id AND q.Edition_Id <=> e.Edition_Id),
      nb.NoBookQuantity, 0) AS StoreQuantity,
    COALESCE(i.ShowCounter, 0) AS VisitCount, i.ItemScore, i.AdminScore, COALESCE(i.CountOfSale, 0) AS CountOfSale,
    (SELECT COUNT(*) FROM Item_Medal m WHERE m.Item_Id = i.Item_Id) AS MedalsCount, nb.`Desc`, i.ItemType_Id,
    COALESCE(t.bookType, nb.Item_Id IS NULL) AS IsBook, i.FirstSubject_Id, f.Name AS FirstSubject, i.SecSubject_Id, s.Name AS SecSubject,
    f.Category_Id, CONCAT_WS(' ', i.Name, i.OrginalName, i.ISBN, i.WithoutSpace, w.Name) AS SearchText
  FROM Item i
  LEFT JOIN Edition e ON e.Edition_Id = COALESCE(i.MaxEdition_Id, (SELECT MAX(x.Edition_Id) FROM Edition x WHERE x.Item_Id = i.Item_Id))
  LEFT JOIN Writer w ON w.Writer_Id = i.Writer_Id
  LEFT JOIN Translator tr ON tr.Translator_Id = i.Translator_Id
  LEFT JOIN Maker mk ON mk.Maker_Id = i.Maker_Id
  LEFT JOIN SecSubject s ON s.SecSubject_Id = i.SecSubject_Id
  LEFT JOIN FirstSubject f ON f.FirstSubject_Id = i.FirstSubject_Id
  LEFT JOIN ItemType t ON t.ItemType_Id = i.ItemType_Id
  LEFT JOIN NoBook nb ON nb.Item_Id = i.Item_Id
  WHERE i.ShowInSite = 1 AND COALESCE(nb.NoBookShowInSite, 1) = 1) b;

DELIMITER //
-- q empty, or found in txt
DROP FUNCTION IF EXISTS SiteHas //
CREATE FUNCTION SiteHas(txt TEXT, q VARCHAR(4000)) RETURNS BOOL DETERMINISTIC
  RETURN IFNULL(q, '') = '' OR txt LIKE CONCAT('%', q, '%') //
-- SQL Server's NEWID(), which queries ordered at random call
DROP FUNCTION IF EXISTS NEWID //
CREATE FUNCTION NEWID() RETURNS CHAR(36) NOT DETERMINISTIC RETURN MD5(RAND()) //
-- ids empty or 0 (any), or id one of the comma-separated ids
DROP FUNCTION IF EXISTS SiteIn //
CREATE FUNCTION SiteIn(id INT, ids VARCHAR(4000)) RETURNS BOOL DETERMINISTIC
  RETURN IFNULL(ids, '') IN ('', '0') OR FIND_IN_SET(id, REPLACE(ids, ' ', '')) > 0 //
-- the item kind asked by TypeList
DROP FUNCTION IF EXISTS SiteType //
CREATE FUNCTION SiteType(isBook BOOL, TypeList INT) RETURNS BOOL DETERMINISTIC
  RETURN TypeList NOT IN (1, 2) OR isBook = (TypeList = 1) //

-- Pages the items listed in the temporary table SiteIds (Item_Id, k: the caller's own order, used after sortType) in
-- the columns of ItemResult (SiteSearchNormalResult: the same without Desc). EditionDate sorts by the newest edition's date.
DROP PROCEDURE IF EXISTS SitePage //
CREATE PROCEDURE SitePage(IN PageNumber INT, IN recordCount INT, IN sortType VARCHAR(4000), IN sortStyle BOOL,
  IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  DECLARE o INT DEFAULT GREATEST(PageNumber - 1, 0) * recordCount;
  DECLARE st INT DEFAULT FIELD(sortType, 'Price', 'EditionDate', 'VisitCount', 'ItemScore', 'قیمت', 'تازه ترین', 'پربازدیدترین ها', 'محبوب ترین ها');
  DELETE SiteIds FROM SiteIds JOIN vSiteItem v USING (Item_Id)
    WHERE (withInventoryOnly AND v.StoreQuantity <= 0) OR (withMedalsOnly AND v.MedalsCount = 0);
  SELECT COUNT(*) INTO countResult FROM SiteIds;
  SELECT ROW_NUMBER() OVER w AS `row`, v.Item_Id, v.ItemName, v.Edition_Id, v.Writer, v.Translator, v.Maker, v.Price,
    v.DiscountPrice, v.StoreQuantity, v.EditionNo, v.EditionDate, v.VisitCount, v.ItemScore, v.AdminScore, v.MedalsCount, v.`Desc`
  FROM SiteIds JOIN vSiteItem v USING (Item_Id)
  WINDOW w AS (ORDER BY IF(st = 0, 0, IF(sortStyle, 1, -1) * CASE (st - 1) MOD 4 WHEN 0 THEN v.Price WHEN 1 THEN COALESCE(REPLACE(v.EditionDate, '/', ''), 0)
    WHEN 2 THEN v.VisitCount ELSE COALESCE(v.ItemScore, 0) END), SiteIds.k, v.Item_Id DESC)
  ORDER BY `row` LIMIT recordCount OFFSET o;
END //

-- Site search: txtSearch and searchFilter in name, original name, ISBN or writer, with the optional filters.
DROP PROCEDURE IF EXISTS GetSiteSearchNormal //
CREATE PROCEDURE GetSiteSearchNormal(IN PageNumber INT, IN txtSearch VARCHAR(4000), IN TypeList INT, IN recordCount INT,
  IN sortType VARCHAR(4000), IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, IN searchFilter VARCHAR(4000),
  IN Item_type_Id INT, IN FirstSubject_Id INT, IN StartPrice INT, IN EndPrice INT, IN Maker_Id INT, OUT countResult INT,
  IN CatName VARCHAR(4000), IN SecSubject_Id INT, IN store_Id INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE SiteHas(v.SearchText, txtSearch) AND SiteHas(v.SearchText, searchFilter) AND SiteType(v.IsBook, TypeList)
    AND SiteIn(v.ItemType_Id, Item_type_Id) AND SiteIn(v.FirstSubject_Id, FirstSubject_Id) AND SiteIn(v.SecSubject_Id, SecSubject_Id)
    AND SiteIn(v.Maker_Id, Maker_Id) AND (StartPrice IS NULL OR v.Price >= StartPrice) AND (EndPrice IS NULL OR v.Price <= EndPrice)
    AND (IFNULL(CatName, '') = '' OR v.Category_Id IN (SELECT c.Category_Id FROM Category c WHERE c.CategoryTitle = CatName));
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Advanced search: name (whole or part), type, subject, writer, translator, maker, language, price (-1 = open) and
-- publish date range.
DROP PROCEDURE IF EXISTS Site_Search_Professional //
CREATE PROCEDURE Site_Search_Professional(IN PageNumber INT, IN ItemName VARCHAR(4000), IN ItemType_Id INT, IN exactItemName BOOL,
  IN ItemSubject VARCHAR(4000), IN ItemWriter VARCHAR(4000), IN ItemTranslator VARCHAR(4000), IN ItemMaker VARCHAR(4000),
  IN ItemLanguage_Id INT, IN ItemFromPrice INT, IN ItemToPrice INT, IN ItemFromPublishDate VARCHAR(4000),
  IN ItemToPublishDate VARCHAR(4000), IN recordCount INT, IN sortType VARCHAR(4000), IN sortOrder BOOL,
  IN withInventoryOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE IF(exactItemName, IFNULL(ItemName, '') = '' OR v.ItemName = ItemName, SiteHas(v.ItemName, ItemName))
    AND SiteIn(v.ItemType_Id, ItemType_Id) AND SiteHas(v.SecSubject, ItemSubject) AND SiteHas(v.Writer, ItemWriter)
    AND SiteHas(v.Translator, ItemTranslator) AND SiteHas(v.Maker, ItemMaker) AND SiteIn(v.Language_Id, ItemLanguage_Id)
    AND (ItemFromPrice < 0 OR v.Price >= ItemFromPrice) AND (ItemToPrice < 0 OR v.Price <= ItemToPrice)
    AND (IFNULL(ItemFromPublishDate, '') = '' OR v.EditionDate >= ItemFromPublishDate)
    AND (IFNULL(ItemToPublishDate, '') = '' OR v.EditionDate <= ItemToPublishDate);
  CALL SitePage(PageNumber, recordCount, sortType, sortOrder, withInventoryOnly, 0, countResult);
END //

-- Items of one owner: id is a translator for TypeList 2, a maker for 3, otherwise a writer.
DROP PROCEDURE IF EXISTS GetSiteSearchItemByOwner //
CREATE PROCEDURE GetSiteSearchItemByOwner(IN PageNumber INT, IN id INT, IN TypeList INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, IN searchFilter VARCHAR(4000), OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE CASE TypeList WHEN 2 THEN v.Translator_Id WHEN 3 THEN v.Maker_Id ELSE v.Writer_Id END = id AND SiteHas(v.SearchText, searchFilter);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Items by type, maker, first and second subject and category.
DROP PROCEDURE IF EXISTS GetSiteSearchParametric //
CREATE PROCEDURE GetSiteSearchParametric(IN PageNumber INT, IN TypeList INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, IN Item_Type INT, IN maker_id INT, IN firstSubject_Id INT,
  IN midSubject_Id INT, IN secSubject_Id INT, OUT countResult INT, IN category_Id INT, IN store_Id INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE SiteType(v.IsBook, TypeList) AND SiteIn(v.ItemType_Id, Item_Type) AND SiteIn(v.Maker_Id, maker_id)
    AND SiteIn(v.FirstSubject_Id, firstSubject_Id) AND SiteIn(v.SecSubject_Id, secSubject_Id) AND SiteIn(v.Category_Id, category_Id);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- The same with comma-separated id lists, plus writers, translators and txtSearch in the field searchBy names
-- (Name, Writer, Translator, Maker, ISBN; otherwise all of them).
DROP PROCEDURE IF EXISTS GetSiteSearchParametricPro //
CREATE PROCEDURE GetSiteSearchParametricPro(IN PageNumber INT, IN TypeList INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, IN Item_Type VARCHAR(4000), IN catId VARCHAR(4000),
  IN firsSubject_Id VARCHAR(4000), IN midSubject_Id VARCHAR(4000), IN secSubject_Id VARCHAR(4000), IN Maker_Id VARCHAR(4000),
  IN WriterId VARCHAR(4000), IN TranslatorId VARCHAR(4000), IN searchBy VARCHAR(4000), IN txtSearch VARCHAR(4000), IN store_Id INT,
  OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE SiteType(v.IsBook, TypeList) AND SiteIn(v.ItemType_Id, Item_Type) AND SiteIn(v.Category_Id, catId)
    AND SiteIn(v.FirstSubject_Id, firsSubject_Id) AND SiteIn(v.SecSubject_Id, secSubject_Id) AND SiteIn(v.Maker_Id, Maker_Id)
    AND SiteIn(v.Writer_Id, WriterId) AND SiteIn(v.Translator_Id, TranslatorId)
    AND SiteHas(CASE searchBy WHEN 'Name' THEN v.ItemName WHEN 'Writer' THEN v.Writer WHEN 'Translator' THEN v.Translator
      WHEN 'Maker' THEN v.Maker WHEN 'ISBN' THEN v.ISBN ELSE v.SearchText END, txtSearch);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Items a gift voucher covers: Bon_Item rows of the Bon id.
DROP PROCEDURE IF EXISTS GetSiteSearchItemByGift //
CREATE PROCEDURE GetSiteSearchItemByGift(IN PageNumber INT, IN id INT, IN TypeList INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, IN searchFilter VARCHAR(4000), OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE v.Item_Id IN (SELECT bi.Item_Id FROM Bon_Item bi WHERE bi.Bon_Id = id) AND SiteType(v.IsBook, TypeList)
    AND SiteHas(v.SearchText, searchFilter);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Quick search: the count most visited items matching txtSearch.
DROP PROCEDURE IF EXISTS SiteAjaxSearchResult //
CREATE PROCEDURE SiteAjaxSearchResult(IN txtSearch VARCHAR(4000), IN count INT)
  SELECT v.Item_Id, v.Edition_Id, v.ItemName FROM vSiteItem v WHERE SiteHas(v.SearchText, txtSearch)
  ORDER BY v.VisitCount DESC, v.Item_Id DESC LIMIT count //

-- Items of a section: sectionId, or when 0 the sections named sectionName in category cat_Id.
DROP PROCEDURE IF EXISTS GetSiteItemByCategoryAndSection //
CREATE PROCEDURE GetSiteItemByCategoryAndSection(IN PageNumber INT, IN cat_Id INT, IN sectionId INT, IN sectionName VARCHAR(4000),
  IN recordCount INT, IN sortType VARCHAR(4000), IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE v.Item_Id IN (SELECT d.Item_Id FROM SectionDetail d JOIN Section n ON n.Section_Id = d.Section_Id
    WHERE IF(sectionId > 0, n.Section_Id = sectionId, n.SectionName = sectionName AND SiteIn(n.Category_Id, cat_Id)));
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- A member's favourites, with read status readStatus (0 = any).
DROP PROCEDURE IF EXISTS GetItemFavoritByMember //
CREATE PROCEDURE GetItemFavoritByMember(IN PageNumber INT, IN member_Id INT, IN readStatus INT, IN recordCount INT,
  IN sortType VARCHAR(4000), IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE v.Item_Id IN (SELECT f.Item_Id FROM Favorite f WHERE f.Member_Id = member_Id AND SiteIn(f.ReadStatus_Id, readStatus));
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Most visited items first.
DROP PROCEDURE IF EXISTS GetSiteSearchTopVisit //
CREATE PROCEDURE GetSiteSearchTopVisit(IN PageNumber INT, IN TypeList INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, -v.VisitCount AS k FROM vSiteItem v WHERE SiteType(v.IsBook, TypeList);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- The num newest items (newest edition first).
DROP PROCEDURE IF EXISTS GetAutoNewItem //
CREATE PROCEDURE GetAutoNewItem(IN typeList INT, IN num INT)
BEGIN
  DECLARE n INT;
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, -v.Edition_Id AS k FROM vSiteItem v WHERE SiteType(v.IsBook, typeList);
  CALL SitePage(1, num, NULL, 0, 0, 0, n);
END //

-- The num best sellers.
DROP PROCEDURE IF EXISTS GetAutoTopSaleItem //
CREATE PROCEDURE GetAutoTopSaleItem(IN typeList INT, IN num INT)
BEGIN
  DECLARE n INT;
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, -v.CountOfSale AS k FROM vSiteItem v WHERE SiteType(v.IsBook, typeList);
  CALL SitePage(1, num, NULL, 0, 0, 0, n);
END //

-- Items of a category (0 = all), newest first.
DROP PROCEDURE IF EXISTS GetSiteNewItemByCategory //
CREATE PROCEDURE GetSiteNewItemByCategory(IN PageNumber INT, IN cat_Id INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, -v.Edition_Id AS k FROM vSiteItem v WHERE SiteIn(v.Category_Id, cat_Id);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Items of a category (0 = all), best sellers first.
DROP PROCEDURE IF EXISTS GetSitTopSaleItemByCategory //
CREATE PROCEDURE GetSitTopSaleItemByCategory(IN PageNumber INT, IN cat_Id INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, -v.CountOfSale AS k FROM vSiteItem v WHERE SiteIn(v.Category_Id, cat_Id);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Items of active periodic discounts running at currentDate currentTime (strings in the tables' own format, e.g.
-- '1399/05/20' '14:30') with at least mindiscount percent, biggest discount first.
DROP PROCEDURE IF EXISTS GetSiteDiscountItems //
CREATE PROCEDURE GetSiteDiscountItems(IN PageNumber INT, IN recordCount INT, IN mindiscount INT, IN currentDate VARCHAR(4000),
  IN currentTime VARCHAR(4000), IN sortType VARCHAR(4000), IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL,
  OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, -MAX(p.Discount) AS k FROM vSiteItem v
  JOIN PeriodicDiscount_Items p ON p.Item_Id = v.Item_Id JOIN PeriodicDiscount d ON d.PeriodicDiscount_Id = p.PeriodicDiscount_Id
  WHERE d.IsActive = 1 AND p.Discount >= mindiscount AND CONCAT_WS(' ', d.StartDate, d.StartTime) <= CONCAT_WS(' ', currentDate, currentTime)
    AND CONCAT_WS(' ', d.EndDate, IFNULL(d.EndTime, '99')) >= CONCAT_WS(' ', currentDate, currentTime)
  GROUP BY v.Item_Id;
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Items of a first subject and a second subject (0 = any).
DROP PROCEDURE IF EXISTS GetSiteSubjectSearchItem //
CREATE PROCEDURE GetSiteSubjectSearchItem(IN PageNumber INT, IN firstId INT, IN secId INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE SiteIn(v.FirstSubject_Id, firstId) AND SiteIn(v.SecSubject_Id, secId);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- Items of a campaign.
DROP PROCEDURE IF EXISTS GetSiteCampaignItem //
CREATE PROCEDURE GetSiteCampaignItem(IN PageNumber INT, IN campaignId INT, IN recordCount INT, IN sortType VARCHAR(4000),
  IN sortStyle BOOL, IN withInventoryOnly BOOL, IN withMedalsOnly BOOL, OUT countResult INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE SiteIds AS SELECT v.Item_Id, 0 AS k FROM vSiteItem v
  WHERE v.Item_Id IN (SELECT cd.Item_Id FROM CampaignDetail cd WHERE cd.Campaign_Id = campaignId);
  CALL SitePage(PageNumber, recordCount, sortType, sortStyle, withInventoryOnly, withMedalsOnly, countResult);
END //

-- The details of a visible item with its newest edition (no row for a hidden or unknown item); member_Id is not used.
DROP PROCEDURE IF EXISTS GetBookDetails //
CREATE PROCEDURE GetBookDetails(IN item_Id INT, IN member_Id INT)
  SELECT v.Item_Id, v.ItemName AS Name, v.OrginalName, v.ISBN, v.EditionDate, IFNULL(v.EditionNo, 0) AS EditionNo,
    NULLIF(v.Edition_Id, 0) AS Edition_Id, IFNULL(v.Writer_Id, 0) AS Writer_Id, v.Writer, v.Translator_Id, v.Translator,
    IFNULL(v.Maker_Id, 0) AS Maker_Id, v.Maker, t.Name AS ItemType, IFNULL(v.FirstSubject_Id, 0) AS FirstSubject_Id,
    v.FirstSubject, IFNULL(v.SecSubject_Id, 0) AS SecSubject_Id, v.SecSubject, IFNULL(v.Category_Id, 0) AS Category_Id,
    c.CategoryTitle AS Category, l.Name AS Language, IFNULL(e.PageNo, 0) AS PageNo, COALESCE(e.Weight, nb.Weight, 0) AS Weight, e.BookSize,
    e.BookCover, nb.PicAddr, v.VisitCount AS ShowCounter, v.AdminScore, i.CountOfSale, i.CountOfLike, i.CountOfDislike,
    i.CountOfRead, i.CountOfWish, v.StoreQuantity, IFNULL(v.ItemScore, 0) AS ItemScore, IFNULL(i.ScoreCount, 0) AS ScoreCount,
    v.Price AS SalePrice, v.DiscountPrice AS PriceWithDiscount
  FROM vSiteItem v JOIN Item i ON i.Item_Id = v.Item_Id LEFT JOIN ItemType t ON t.ItemType_Id = v.ItemType_Id
  LEFT JOIN Category c ON c.Category_Id = v.Category_Id LEFT JOIN NoBook nb ON nb.Item_Id = v.Item_Id
  LEFT JOIN Edition e ON e.Edition_Id = v.Edition_Id LEFT JOIN Language l ON l.Language_Id = v.Language_Id
  WHERE v.Item_Id = item_Id //

-- The category menu: each site (not mobile) category's first subjects, each with the second subjects its visible items use.
DROP PROCEDURE IF EXISTS GetCategoryFirstSecondSubjectList //
CREATE PROCEDURE GetCategoryFirstSecondSubjectList()
  SELECT c.Category_Id, c.CategoryTitle, f.FirstSubject_Id, f.Name AS FirstSubjectName, s.SecSubject_Id, s.Name AS SecSubjectName
  FROM Category c JOIN FirstSubject f ON f.Category_Id = c.Category_Id
  LEFT JOIN (SELECT DISTINCT i.FirstSubject_Id, i.SecSubject_Id FROM Item i WHERE i.ShowInSite = 1 AND i.SecSubject_Id IS NOT NULL) p
    ON p.FirstSubject_Id = f.FirstSubject_Id
  LEFT JOIN SecSubject s ON s.SecSubject_Id = p.SecSubject_Id
  WHERE c.IsMobile = 0
  ORDER BY c.Category_Id, f.FirstSubject_Id, s.Priority IS NULL, s.Priority, s.SecSubject_Id //

-- The first subjects of a category (the model has no first subject name: Name is NULL).
DROP PROCEDURE IF EXISTS GetFirstByCat //
CREATE PROCEDURE GetFirstByCat(IN CategoryId INT)
  SELECT f.FirstSubject_Id, f.Name FROM FirstSubject f WHERE f.Category_Id = CategoryId ORDER BY f.FirstSubject_Id //

-- The second subjects used by visible items of first subject firstId in category CategoryId (0 = any).
DROP PROCEDURE IF EXISTS GetSecondSubjectListByFirst //
CREATE PROCEDURE GetSecondSubjectListByFirst(IN CategoryId INT, IN firstId INT)
  SELECT s.SecSubject_Id, s.Name FROM SecSubject s
  WHERE s.SecSubject_Id IN (SELECT i.SecSubject_Id FROM Item i JOIN FirstSubject f ON f.FirstSubject_Id = i.FirstSubject_Id
    WHERE i.ShowInSite = 1 AND f.FirstSubject_Id = firstId AND SiteIn(f.Category_Id, CategoryId))
  ORDER BY s.Priority IS NULL, s.Priority, s.SecSubject_Id //

-- count items related to item_Id: same writer or second subject; same writer, then in stock, then best sellers first.
DROP PROCEDURE IF EXISTS GetSiteSearchRelated //
CREATE PROCEDURE GetSiteSearchRelated(IN count INT, IN item_Id INT, IN edition_Id INT)
  SELECT ROW_NUMBER() OVER w AS `Row`, v.Item_Id, v.ItemName AS BookName, v.Edition_Id, v.Maker_Id, v.Maker, v.Price, v.DiscountPrice, v.StoreQuantity
  FROM vSiteItem v JOIN Item i ON i.Item_Id = item_Id
  WHERE v.Item_Id <> i.Item_Id AND (v.Writer_Id = i.Writer_Id OR v.SecSubject_Id = i.SecSubject_Id)
  WINDOW w AS (ORDER BY v.Writer_Id <=> i.Writer_Id DESC, v.StoreQuantity > 0 DESC, v.CountOfSale DESC, v.Item_Id DESC)
  ORDER BY `Row` LIMIT count //

-- Post cost: the SendPrice band of the weight type and distance type that holds factorWeight, '0' when none does.
DROP PROCEDURE IF EXISTS CalculatePostCost //
CREATE PROCEDURE CalculatePostCost(IN sendingWeightType_Id INT, IN distanceType_Id INT, IN factorWeight VARCHAR(4000), OUT cost VARCHAR(4000))
  SET cost = IFNULL((SELECT p.Price FROM SendPrice p WHERE p.SendWeightType_Id = sendingWeightType_Id
    AND p.DistanceType_Id = distanceType_Id AND CAST(factorWeight AS DECIMAL(18,3)) BETWEEN CAST(p.MinWeight AS DECIMAL(18,3))
    AND CAST(p.MaxWeight AS DECIMAL(18,3)) ORDER BY CAST(p.MinWeight AS DECIMAL(18,3)) LIMIT 1), '0') //

-- Site data of the contact types: key the id, value the title.
DROP PROCEDURE IF EXISTS GetSiteData //
CREATE PROCEDURE GetSiteData()
  SELECT CAST(t.ContactType_Id AS CHAR) AS `key`, t.Title AS `value` FROM ContactTypeTbl t ORDER BY t.ContactType_Id //

-- The first count active makers with visible items, by Priority, with Description as bio and their visible item count.
DROP PROCEDURE IF EXISTS GetMakerInfo //
CREATE PROCEDURE GetMakerInfo(IN count INT)
  SELECT m.Maker_Id, m.Name, m.Description AS bio, NULL AS MetaDSC, IFNULL(m.Priority, 0) AS Priority, COUNT(*) AS bookQuantity
  FROM Maker m JOIN Item i ON i.Maker_Id = m.Maker_Id AND i.ShowInSite = 1 WHERE IFNULL(m.Active, 1) = 1
  GROUP BY m.Maker_Id ORDER BY m.Priority IS NULL, m.Priority, bookQuantity DESC, m.Maker_Id LIMIT count //

-- The first count writers with visible items, by Priority, with Desc as bio and their visible item count.
DROP PROCEDURE IF EXISTS GetvWriterInfo //
CREATE PROCEDURE GetvWriterInfo(IN count INT)
  SELECT w.Writer_Id, w.Name, w.`Desc` AS bio, NULL AS MetaDSC, IFNULL(w.Priority, 0) AS Priority, COUNT(*) AS bookQuantity
  FROM Writer w JOIN Item i ON i.Writer_Id = w.Writer_Id AND i.ShowInSite = 1
  GROUP BY w.Writer_Id ORDER BY w.Priority IS NULL, w.Priority, bookQuantity DESC, w.Writer_Id LIMIT count //

-- The first count active translators with visible items, most items first, with Desc as bio.
DROP PROCEDURE IF EXISTS GetTranslatorInfo //
CREATE PROCEDURE GetTranslatorInfo(IN count INT)
  SELECT t.Translator_Id, t.Name, t.`Desc` AS bio, NULL AS MetaDSC, 0 AS Priority, COUNT(*) AS bookQuantity
  FROM Translator t JOIN Item i ON i.Translator_Id = t.Translator_Id AND i.ShowInSite = 1 WHERE IFNULL(t.Active, 1) = 1
  GROUP BY t.Translator_Id ORDER BY bookQuantity DESC, t.Translator_Id LIMIT count //

-- Dashboard totals in one row; visitors are Statistic rows, today's by Time.
DROP PROCEDURE IF EXISTS GetStatistics //
CREATE PROCEDURE GetStatistics()
  SELECT 1 AS `Row`, (SELECT COUNT(*) FROM Maker) AS MakerCount, (SELECT COUNT(*) FROM Member) AS MemberCount,
    (SELECT COUNT(*) FROM vSiteItem) AS ItemCount, (SELECT SUM(q.Quantity) FROM StoreQuantity q) AS SumStoreQuantity,
    (SELECT SUM(i.CountOfSale) FROM Item i) AS SoldItemCount,
    (SELECT COUNT(*) FROM Statistic s WHERE s.Time >= CURDATE()) AS VisitorTodayCount,
    (SELECT COUNT(*) FROM Statistic) AS AllVisitorCount //
DELIMITER ;
