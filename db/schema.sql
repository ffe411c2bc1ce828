-- The back end's store on MariaDB: the tables, the stored procedures that the code calls (each with
-- its parameters in the order of the call) and the reference rows the code reads.
-- The SQL Server stand-in runs each batch `name arg, ...` as CALL name(?, ...).

DROP DATABASE IF EXISTS backend;
CREATE DATABASE backend CHARACTER SET utf8mb4;
USE backend;

-- Error messages, English and French
CREATE TABLE ErrorMessages (
  Name VARCHAR(100) PRIMARY KEY,
  MessageText_En VARCHAR(500) NOT NULL,
  MessageText_Fr VARCHAR(500) NOT NULL
);

INSERT INTO ErrorMessages VALUES
('OPSecurityNegotiationException', 'We could not reach the order service securely. Please try again.', 'Impossible de joindre le service de commande en toute sécurité. Veuillez réessayer.'),
('OPValidationFault', 'Some of your order details were not accepted. Please check them.', 'Certaines informations de votre commande ont été refusées. Veuillez les vérifier.'),
('OPServiceFault', 'The order service is not available. Please try again later.', 'Le service de commande est indisponible. Veuillez réessayer plus tard.'),
('OPValidationUnsupportedCC', 'This card type is not accepted.', 'Ce type de carte n''est pas accepté.'),
('ValidationFN', '- First name is missing or invalid.', '- Le prénom est manquant ou invalide.'),
('ValidationLN', '- Last name is missing or invalid.', '- Le nom est manquant ou invalide.'),
('ValidationAddress1', '- Address is missing or invalid.', '- L''adresse est manquante ou invalide.'),
('ValidationAddress2', '- Address line 2 is invalid.', '- La ligne d''adresse 2 est invalide.'),
('ValidationCity', '- City is missing or invalid.', '- La ville est manquante ou invalide.'),
('ValidationCounty', '- Please choose a county.', '- Veuillez choisir un comté.'),
('ValidationZip', '- Postcode is missing or invalid.', '- Le code postal est manquant ou invalide.'),
('ValidationPhone', '- Phone number is missing or invalid.', '- Le numéro de téléphone est manquant ou invalide.'),
('ValidationEmail', '- E-mail address is missing or invalid.', '- L''adresse e-mail est manquante ou invalide.'),
('ValidationAllFields', 'Fields are required *', 'Champs obligatoires *'),
('ValidationCardName', '- Name on card is missing or invalid.', '- Le nom sur la carte est manquant ou invalide.'),
('ValidationCardNumber', '- Card number is missing or invalid.', '- Le numéro de carte est manquant ou invalide.'),
('ValidationCardExpire', '- This card has expired.', '- Cette carte a expiré.'),
('ValidationCardCVV', '- Security code is missing or invalid.', '- Le code de sécurité est manquant ou invalide.'),
('ValidationCardAgreeCheck', '- You must agree to the terms and conditions.', '- Vous devez accepter les conditions générales.');

-- Counties (read through the EComm connection)
CREATE TABLE Counties (
  CountyID INT AUTO_INCREMENT PRIMARY KEY,
  CountyName VARCHAR(100) NOT NULL
);

INSERT INTO Counties (CountyName) VALUES ('Cornwall'), ('Devon'), ('Kent'), ('Norfolk'), ('Yorkshire');

-- Visits and what happens on their pages. The columns are named after the query-string values they
-- hold, so that a pixel URL's *name* placeholders can use those names.
CREATE TABLE Visit (
  VisitID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT,
  SessionID VARCHAR(100),
  HttpReferer VARCHAR(2000),
  IPAddress VARCHAR(50),
  Browser VARCHAR(500),
  OriginalVisitID VARCHAR(50),
  QueryString VARCHAR(2000),
  CID VARCHAR(255), CRID VARCHAR(255), AffID VARCHAR(255), SubID1 VARCHAR(255), SubID2 VARCHAR(255),
  VersionID VARCHAR(50),
  PID VARCHAR(255), CRID2 VARCHAR(255), PMID VARCHAR(255), PMID2 VARCHAR(255),
  wVID INT,
  UDF1 VARCHAR(255), UDF2 VARCHAR(255), UDF3 VARCHAR(255), UDF4 VARCHAR(255), UDF5 VARCHAR(255),
  UDF6 VARCHAR(255), UDF7 VARCHAR(255), UDF8 VARCHAR(255), UDF9 VARCHAR(255), UDF10 VARCHAR(255),
  CTID VARCHAR(100),
  CustGUID VARCHAR(100),
  VisitDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE PageVisit (
  PageVisitID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT, VisitID INT, PageID INT, PageVID INT,
  VisitDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE ObjectEvent (
  ObjectEventID INT AUTO_INCREMENT PRIMARY KEY,
  EventType VARCHAR(10), WebsiteID INT, VisitID INT, PageID INT, ObjectID INT,
  EventDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- A/B page variations (reference)
CREATE TABLE WebsiteVersionVariation (
  VariationID INT PRIMARY KEY,
  P1Name VARCHAR(255) NOT NULL DEFAULT '',
  P2Name VARCHAR(255) NOT NULL DEFAULT ''
);

INSERT INTO WebsiteVersionVariation VALUES (1, 'default_b.aspx', 'billing_info_b.aspx');

-- Publisher pixels
CREATE TABLE PublisherPixel (
  PixelID INT AUTO_INCREMENT PRIMARY KEY,
  PID VARCHAR(255), PageType VARCHAR(50), PixelURL VARCHAR(2000), PixelType VARCHAR(50), Mode VARCHAR(50),
  RequiredAffID BOOL NOT NULL DEFAULT 0,
  AffID VARCHAR(255)
);

CREATE TABLE PublisherPixelLog (
  PixelLogID INT AUTO_INCREMENT PRIMARY KEY,
  PixelID INT, VisitID INT, StatusID INT, ErrorMsg VARCHAR(2000), FiredPixel VARCHAR(2000),
  LogDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Contacts, addresses and opt-ins
CREATE TABLE Contact (
  ContactID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT, VisitID INT, PageID INT,
  FirstName VARCHAR(100), LastName VARCHAR(100), Address1 VARCHAR(255), Address2 VARCHAR(255),
  City VARCHAR(100), County VARCHAR(100), Zip VARCHAR(20), Email VARCHAR(255), Phone VARCHAR(50),
  StatusID INT, StatusErrorMsg VARCHAR(2000),
  ContactDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE BillingAddress (
  VisitID INT PRIMARY KEY,
  BAddress1 VARCHAR(255), BAddress2 VARCHAR(255), BCity VARCHAR(100), BCounty VARCHAR(100), BZip VARCHAR(20)
);

CREATE TABLE Optin (
  OptinID INT AUTO_INCREMENT PRIMARY KEY,
  VisitID INT, OptinName VARCHAR(255), OptinEmail VARCHAR(255),
  OptinDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Cards: UserIDKey holds the card number as EncryptionRC4 writes it
CREATE TABLE CardBIN (
  BinID INT AUTO_INCREMENT PRIMARY KEY,
  BIN VARCHAR(6) NOT NULL,
  CardType VARCHAR(50) NOT NULL
);

INSERT INTO CardBIN (BIN, CardType) VALUES ('411111', 'Visa');

CREATE TABLE CreditCard (
  CardID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT, VisitID INT, PageID INT, ContactID INT,
  UserIDKey VARCHAR(255), CCType VARCHAR(50), PromoCode VARCHAR(50), NameOnCard VARCHAR(255), IIN VARCHAR(10),
  ExpMonth VARCHAR(2), ExpYear VARCHAR(4), Agree BOOL, StatusID INT, StatusErrorMsg VARCHAR(2000), BinID INT,
  CardDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Sale process details, promo codes, orders and invoices
CREATE TABLE SaleProcessDetail (
  SaleProcessDetailID INT PRIMARY KEY,
  ProductClassID INT NOT NULL,
  ProductPrice DECIMAL(10,2) NOT NULL,
  ShippingPrice DECIMAL(10,2) NOT NULL
);

INSERT INTO SaleProcessDetail VALUES (1, 1, 29.95, 4.95);

CREATE TABLE PromoCode (
  PromoCode VARCHAR(50) PRIMARY KEY,
  Discount DECIMAL(10,2) NOT NULL
);

INSERT INTO PromoCode VALUES ('SAVE10', 10.00);

CREATE TABLE Orders (
  OrderID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT, VisitID INT, CTID INT, SaleProcessDetailID INT, PromoCode VARCHAR(50),
  Notes VARCHAR(2000), ExternalOrderID VARCHAR(100),
  TotalProductBilledAmount DECIMAL(10,2), TotalShippingBilledAmount DECIMAL(10,2),
  OrderDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE InvoiceDetail (
  InvoiceDetailID INT AUTO_INCREMENT PRIMARY KEY,
  OrderID INT, SaleProcessDetailID INT, OrderNotes VARCHAR(2000), ExternalOrderID VARCHAR(100),
  ProductPrice DECIMAL(10,2), ShippingPrice DECIMAL(10,2),
  InvoiceDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Service logs
CREATE TABLE CRMLog (
  LogID INT AUTO_INCREMENT PRIMARY KEY,
  VisitID INT, RequestAction VARCHAR(100), RequestString TEXT, ResponseCode INT, ResponseResult VARCHAR(255),
  ResponseReason VARCHAR(2000), ResponseString TEXT, GUID VARCHAR(100),
  LogDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE OmsLog (
  LogID INT AUTO_INCREMENT PRIMARY KEY,
  VisitID INT, RequestAction VARCHAR(100), ResponseCode INT, ResponseResult VARCHAR(255),
  ResponseReason VARCHAR(2000), GUID VARCHAR(100),
  LogDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE EpgLog (
  LogID INT AUTO_INCREMENT PRIMARY KEY,
  VisitID INT, RequestAction VARCHAR(100), RequestString TEXT, ResponseCode INT, ResponseResult VARCHAR(255),
  ResponseAuthCode VARCHAR(100), ResponseTranID VARCHAR(100), ResponseTrackID VARCHAR(100), ResponseString TEXT,
  LogDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- What a customer typed before leaving
CREATE TABLE ExitContact (
  ExitContactID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT, VisitID INT, PageID INT,
  FirstName VARCHAR(100), LastName VARCHAR(100), Address1 VARCHAR(255), Address2 VARCHAR(255),
  City VARCHAR(100), County VARCHAR(100), Zip VARCHAR(20), Email VARCHAR(255), Phone VARCHAR(50),
  ExitDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE ExitBilling (
  ExitBillingID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT, VisitID INT, PageID INT,
  CCType VARCHAR(50), CCNumber VARCHAR(50), NameOnCard VARCHAR(255), CVV2 VARCHAR(10),
  ExpMonth VARCHAR(2), ExpYear VARCHAR(4), IIN VARCHAR(10),
  ExitDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

DELIMITER //

CREATE PROCEDURE Select_ErrorMessages(IN p_Name VARCHAR(100))
BEGIN
  SELECT MessageText_En, MessageText_Fr FROM ErrorMessages WHERE Name = p_Name;
END //

CREATE PROCEDURE GetCounties()
BEGIN
  SELECT CountyID, CountyName FROM Counties ORDER BY CountyName;
END //

-- Pixels
CREATE PROCEDURE proc_GetPublisherPixel(IN p_PID VARCHAR(255), IN p_PageType VARCHAR(50), IN p_VersionID VARCHAR(50))
BEGIN
  -- Pixels are stored by publisher and page type; they fire for every version.
  SELECT PixelID, PixelURL, RequiredAffID, AffID FROM PublisherPixel
  WHERE PID = p_PID AND PageType = p_PageType ORDER BY PixelID;
END //

CREATE PROCEDURE proc_InsertPublisherPixel(IN p_PID VARCHAR(255), IN p_PageType VARCHAR(50), IN p_PixelURL VARCHAR(2000),
  IN p_PixelType VARCHAR(50), IN p_Mode VARCHAR(50))
BEGIN
  INSERT INTO PublisherPixel (PID, PageType, PixelURL, PixelType, Mode) VALUES (p_PID, p_PageType, p_PixelURL, p_PixelType, p_Mode);
END //

CREATE PROCEDURE proc_UpdatePublisherPixel(IN p_PixelID INT, IN p_PID VARCHAR(255), IN p_PageType VARCHAR(50),
  IN p_PixelURL VARCHAR(2000), IN p_PixelType VARCHAR(50), IN p_Mode VARCHAR(50))
BEGIN
  UPDATE PublisherPixel SET PID = p_PID, PageType = p_PageType, PixelURL = p_PixelURL, PixelType = p_PixelType, Mode = p_Mode
  WHERE PixelID = p_PixelID;
END //

CREATE PROCEDURE proc_InsertPublisherPixelLog(IN p_PixelID INT, IN p_VisitID INT, IN p_StatusID INT,
  IN p_ErrorMsg VARCHAR(2000), IN p_FiredPixel VARCHAR(2000))
BEGIN
  INSERT INTO PublisherPixelLog (PixelID, VisitID, StatusID, ErrorMsg, FiredPixel) VALUES (p_PixelID, p_VisitID, p_StatusID, p_ErrorMsg, p_FiredPixel);
END //

-- Visits
CREATE PROCEDURE proc_TrackVisitWithUDF(IN p_WebsiteID INT, IN p_SessionID VARCHAR(100), IN p_HttpReferer VARCHAR(2000),
  IN p_IPAddress VARCHAR(50), IN p_Browser VARCHAR(500), IN p_OriginalVisitID VARCHAR(50), IN p_QueryString VARCHAR(2000),
  IN p_CID VARCHAR(255), IN p_CRID VARCHAR(255), IN p_AffID VARCHAR(255), IN p_SubID1 VARCHAR(255), IN p_SubID2 VARCHAR(255),
  IN p_VersionID VARCHAR(50), IN p_PID VARCHAR(255), IN p_CRID2 VARCHAR(255), IN p_PMID VARCHAR(255), IN p_PMID2 VARCHAR(255),
  IN p_wVID INT, IN p_UDF1 VARCHAR(255), IN p_UDF2 VARCHAR(255), IN p_UDF3 VARCHAR(255), IN p_UDF4 VARCHAR(255),
  IN p_UDF5 VARCHAR(255), IN p_UDF6 VARCHAR(255), IN p_UDF7 VARCHAR(255), IN p_UDF8 VARCHAR(255), IN p_UDF9 VARCHAR(255),
  IN p_UDF10 VARCHAR(255))
BEGIN
  INSERT INTO Visit (WebsiteID, SessionID, HttpReferer, IPAddress, Browser, OriginalVisitID, QueryString,
    CID, CRID, AffID, SubID1, SubID2, VersionID, PID, CRID2, PMID, PMID2, wVID,
    UDF1, UDF2, UDF3, UDF4, UDF5, UDF6, UDF7, UDF8, UDF9, UDF10)
  VALUES (p_WebsiteID, p_SessionID, p_HttpReferer, p_IPAddress, p_Browser, p_OriginalVisitID, p_QueryString,
    p_CID, p_CRID, p_AffID, p_SubID1, p_SubID2, p_VersionID, p_PID, p_CRID2, p_PMID, p_PMID2, p_wVID,
    p_UDF1, p_UDF2, p_UDF3, p_UDF4, p_UDF5, p_UDF6, p_UDF7, p_UDF8, p_UDF9, p_UDF10);
  SELECT CAST(LAST_INSERT_ID() AS INT) AS VisitID;
END //

CREATE PROCEDURE proc_TrackPageVisit(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_PageVID INT)
BEGIN
  INSERT INTO PageVisit (WebsiteID, VisitID, PageID, PageVID) VALUES (p_WebsiteID, p_VisitID, p_PageID, p_PageVID);
END //

CREATE PROCEDURE proc_TrackObjectClick(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_ObjectID INT)
BEGIN
  INSERT INTO ObjectEvent (EventType, WebsiteID, VisitID, PageID, ObjectID) VALUES ('Click', p_WebsiteID, p_VisitID, p_PageID, p_ObjectID);
END //

CREATE PROCEDURE proc_TrackObjectHover(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_ObjectID INT)
BEGIN
  INSERT INTO ObjectEvent (EventType, WebsiteID, VisitID, PageID, ObjectID) VALUES ('Hover', p_WebsiteID, p_VisitID, p_PageID, p_ObjectID);
END //

CREATE PROCEDURE proc_GetVisitInfo(IN p_VisitID INT)
BEGIN
  SELECT * FROM Visit WHERE VisitID = p_VisitID;
END //

CREATE PROCEDURE proc_UpdateVisit_CTID(IN p_VisitID INT, IN p_CTID VARCHAR(100))
BEGIN
  UPDATE Visit SET CTID = p_CTID WHERE VisitID = p_VisitID;
END //

CREATE PROCEDURE proc_SaveCustGUIDInfo(IN p_VisitID INT, IN p_CustGUID VARCHAR(100))
BEGIN
  UPDATE Visit SET CustGUID = p_CustGUID WHERE VisitID = p_VisitID;
END //

-- Page variations
CREATE PROCEDURE proc_GetWebsiteVersionVariation(IN p_VariationID INT)
BEGIN
  SELECT P1Name, P2Name FROM WebsiteVersionVariation WHERE VariationID = p_VariationID;
END //

-- Contacts
CREATE PROCEDURE proc_InsertContact(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_FirstName VARCHAR(100),
  IN p_LastName VARCHAR(100), IN p_Address1 VARCHAR(255), IN p_Address2 VARCHAR(255), IN p_City VARCHAR(100),
  IN p_County VARCHAR(100), IN p_Zip VARCHAR(20), IN p_Email VARCHAR(255), IN p_Phone VARCHAR(50), IN p_StatusID INT,
  IN p_StatusErrorMsg VARCHAR(2000))
BEGIN
  INSERT INTO Contact (WebsiteID, VisitID, PageID, FirstName, LastName, Address1, Address2, City, County, Zip, Email, Phone, StatusID, StatusErrorMsg)
  VALUES (p_WebsiteID, p_VisitID, p_PageID, p_FirstName, p_LastName, p_Address1, p_Address2, p_City, p_County, p_Zip, p_Email, p_Phone, p_StatusID, p_StatusErrorMsg);
END //

CREATE PROCEDURE proc_UpdateContact(IN p_ContactID INT, IN p_FirstName VARCHAR(100), IN p_LastName VARCHAR(100),
  IN p_Address1 VARCHAR(255), IN p_Address2 VARCHAR(255), IN p_City VARCHAR(100), IN p_County VARCHAR(100),
  IN p_Zip VARCHAR(20), IN p_Email VARCHAR(255), IN p_Phone VARCHAR(50))
BEGIN
  UPDATE Contact SET FirstName = p_FirstName, LastName = p_LastName, Address1 = p_Address1, Address2 = p_Address2,
    City = p_City, County = p_County, Zip = p_Zip, Email = p_Email, Phone = p_Phone
  WHERE ContactID = p_ContactID;
END //

CREATE PROCEDURE proc_GetContactInfo(IN p_ContactID INT)
BEGIN
  SELECT * FROM Contact WHERE ContactID = p_ContactID;
END //

CREATE PROCEDURE proc_GetContactInfo_1(IN p_ContactID INT)
BEGIN
  -- The contact with the billing address saved for its visit.
  SELECT c.*, b.BAddress1, b.BAddress2, b.BCity, b.BCounty, b.BZip
  FROM Contact c LEFT JOIN BillingAddress b ON b.VisitID = c.VisitID
  WHERE c.ContactID = p_ContactID;
END //

CREATE PROCEDURE proc_GetContactByVisitID(IN p_VisitID INT)
BEGIN
  SELECT * FROM Contact WHERE VisitID = p_VisitID ORDER BY ContactID DESC;
END //

CREATE PROCEDURE proc_SaveBillingAddress(IN p_VisitID INT, IN p_BAddress1 VARCHAR(255), IN p_BAddress2 VARCHAR(255),
  IN p_BCity VARCHAR(100), IN p_BCounty VARCHAR(100), IN p_BZip VARCHAR(20))
BEGIN
  INSERT INTO BillingAddress (VisitID, BAddress1, BAddress2, BCity, BCounty, BZip)
  VALUES (p_VisitID, p_BAddress1, p_BAddress2, p_BCity, p_BCounty, p_BZip)
  ON DUPLICATE KEY UPDATE BAddress1 = p_BAddress1, BAddress2 = p_BAddress2, BCity = p_BCity, BCounty = p_BCounty, BZip = p_BZip;
END //

CREATE PROCEDURE proc_GetBillingInfoByVisitID(IN p_VisitID INT)
BEGIN
  SELECT * FROM BillingAddress WHERE VisitID = p_VisitID;
END //

CREATE PROCEDURE proc_SaveOptinInfo(IN p_VisitID INT, IN p_OptinName VARCHAR(255), IN p_OptinEmail VARCHAR(255))
BEGIN
  INSERT INTO Optin (VisitID, OptinName, OptinEmail) VALUES (p_VisitID, p_OptinName, p_OptinEmail);
END //

-- Cards
CREATE PROCEDURE proc_InsertCreditCard(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_UserIDKey VARCHAR(255),
  IN p_CCType VARCHAR(50), IN p_PromoCode VARCHAR(50), IN p_NameOnCard VARCHAR(255), IN p_IIN VARCHAR(10),
  IN p_ExpMonth VARCHAR(2), IN p_ExpYear VARCHAR(4), IN p_Agree BOOL, IN p_StatusID INT, IN p_StatusErrorMsg VARCHAR(2000))
BEGIN
  CALL proc_InsertCreditCardWithBIN1(p_WebsiteID, p_VisitID, p_PageID, p_UserIDKey, p_CCType, p_PromoCode, p_NameOnCard,
    p_IIN, p_ExpMonth, p_ExpYear, p_Agree, p_StatusID, p_StatusErrorMsg, NULL, NULL);
END //

CREATE PROCEDURE proc_InsertCreditCardWithBIN(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_UserIDKey VARCHAR(255),
  IN p_CCType VARCHAR(50), IN p_PromoCode VARCHAR(50), IN p_NameOnCard VARCHAR(255), IN p_IIN VARCHAR(10),
  IN p_ExpMonth VARCHAR(2), IN p_ExpYear VARCHAR(4), IN p_Agree BOOL, IN p_StatusID INT, IN p_StatusErrorMsg VARCHAR(2000),
  IN p_BinID INT)
BEGIN
  CALL proc_InsertCreditCardWithBIN1(p_WebsiteID, p_VisitID, p_PageID, p_UserIDKey, p_CCType, p_PromoCode, p_NameOnCard,
    p_IIN, p_ExpMonth, p_ExpYear, p_Agree, p_StatusID, p_StatusErrorMsg, p_BinID, NULL);
END //

CREATE PROCEDURE proc_InsertCreditCardWithBIN1(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_UserIDKey VARCHAR(255),
  IN p_CCType VARCHAR(50), IN p_PromoCode VARCHAR(50), IN p_NameOnCard VARCHAR(255), IN p_IIN VARCHAR(10),
  IN p_ExpMonth VARCHAR(2), IN p_ExpYear VARCHAR(4), IN p_Agree BOOL, IN p_StatusID INT, IN p_StatusErrorMsg VARCHAR(2000),
  IN p_BinID INT, IN p_ContactID INT)
BEGIN
  INSERT INTO CreditCard (WebsiteID, VisitID, PageID, UserIDKey, CCType, PromoCode, NameOnCard, IIN, ExpMonth, ExpYear,
    Agree, StatusID, StatusErrorMsg, BinID, ContactID)
  VALUES (p_WebsiteID, p_VisitID, p_PageID, p_UserIDKey, p_CCType, p_PromoCode, p_NameOnCard, p_IIN, p_ExpMonth, p_ExpYear,
    p_Agree, p_StatusID, p_StatusErrorMsg, p_BinID, p_ContactID);
END //

CREATE PROCEDURE proc_GetCCEGPTypeByBIN(IN p_BIN VARCHAR(6))
BEGIN
  SELECT BinID, BIN, CardType FROM CardBIN WHERE BIN = p_BIN;
END //

-- Orders, invoices and promo codes: prices come from the sale process detail, less the promo's discount
CREATE FUNCTION fn_PromoPrice(p_ProductPrice DECIMAL(10,2), p_PromoCode VARCHAR(50)) RETURNS DECIMAL(10,2) READS SQL DATA
BEGIN
  RETURN GREATEST(p_ProductPrice - IFNULL((SELECT Discount FROM PromoCode WHERE PromoCode = p_PromoCode), 0), 0);
END //

CREATE PROCEDURE proc_GetSalePriceWithSaleProcessDetail(IN p_SaleProcessDetailID INT, IN p_PromoCode VARCHAR(50))
BEGIN
  SELECT SaleProcessDetailID, fn_PromoPrice(ProductPrice, p_PromoCode) AS ProductPrice, ShippingPrice
  FROM SaleProcessDetail WHERE SaleProcessDetailID = p_SaleProcessDetailID;
END //

CREATE PROCEDURE proc_InsertOrderUsingSaleProcessDetailWithPromoOPGR(IN p_WebsiteID INT, IN p_VisitID INT, IN p_CTID INT,
  IN p_SaleProcessDetailID INT, IN p_PromoCode VARCHAR(50), IN p_Notes VARCHAR(2000))
BEGIN
  CALL proc_InsertOrder(p_WebsiteID, p_VisitID, p_CTID, p_SaleProcessDetailID, p_PromoCode, p_Notes, NULL);
END //

CREATE PROCEDURE proc_InsertOrderUsingSaleProcessDetailWithPromo(IN p_WebsiteID INT, IN p_VisitID INT,
  IN p_SaleProcessDetailID INT, IN p_PromoCode VARCHAR(50), IN p_Notes VARCHAR(2000), IN p_ExternalOrderID VARCHAR(100))
BEGIN
  CALL proc_InsertOrder(p_WebsiteID, p_VisitID, NULL, p_SaleProcessDetailID, p_PromoCode, p_Notes, p_ExternalOrderID);
END //

CREATE PROCEDURE proc_InsertOrderUsingSaleProcessDetail(IN p_WebsiteID INT, IN p_VisitID INT,
  IN p_SaleProcessDetailID INT, IN p_Notes VARCHAR(2000))
BEGIN
  CALL proc_InsertOrder(p_WebsiteID, p_VisitID, NULL, p_SaleProcessDetailID, NULL, p_Notes, NULL);
END //

-- The order insert the three above share; answers with the new OrderID.
CREATE PROCEDURE proc_InsertOrder(IN p_WebsiteID INT, IN p_VisitID INT, IN p_CTID INT, IN p_SaleProcessDetailID INT,
  IN p_PromoCode VARCHAR(50), IN p_Notes VARCHAR(2000), IN p_ExternalOrderID VARCHAR(100))
BEGIN
  INSERT INTO Orders (WebsiteID, VisitID, CTID, SaleProcessDetailID, PromoCode, Notes, ExternalOrderID,
    TotalProductBilledAmount, TotalShippingBilledAmount)
  SELECT p_WebsiteID, p_VisitID, p_CTID, SaleProcessDetailID, p_PromoCode, p_Notes, p_ExternalOrderID,
    fn_PromoPrice(ProductPrice, p_PromoCode), ShippingPrice
  FROM SaleProcessDetail WHERE SaleProcessDetailID = p_SaleProcessDetailID;
  IF ROW_COUNT() = 0 THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown sale process detail';
  END IF;
  SELECT CAST(LAST_INSERT_ID() AS INT) AS OrderID;
END //

CREATE PROCEDURE proc_InsertNewInvoiceDetail(IN p_OrderID INT, IN p_SaleProcessDetailID INT, IN p_OrderNotes VARCHAR(2000),
  IN p_ExternalOrderID VARCHAR(100))
BEGIN
  INSERT INTO InvoiceDetail (OrderID, SaleProcessDetailID, OrderNotes, ExternalOrderID, ProductPrice, ShippingPrice)
  SELECT p_OrderID, SaleProcessDetailID, p_OrderNotes, p_ExternalOrderID, ProductPrice, ShippingPrice
  FROM SaleProcessDetail WHERE SaleProcessDetailID = p_SaleProcessDetailID;
END //

CREATE PROCEDURE proc_GetOrderInfo(IN p_OrderID INT)
BEGIN
  -- CardID: the card captured on the order's visit.
  SELECT o.*, (SELECT MAX(c.CardID) FROM CreditCard c WHERE c.VisitID = o.VisitID) AS CardID
  FROM Orders o WHERE o.OrderID = p_OrderID;
END //

CREATE PROCEDURE proc_GetInvoiceDetails(IN p_OrderID INT)
BEGIN
  SELECT * FROM InvoiceDetail WHERE OrderID = p_OrderID ORDER BY InvoiceDetailID;
END //

CREATE PROCEDURE proc_GetPromoDiscount(IN p_PromoCode VARCHAR(50))
BEGIN
  SELECT PromoCode, Discount FROM PromoCode WHERE PromoCode = p_PromoCode;
END //

-- Service logs
CREATE PROCEDURE proc_InsertCRMLog(IN p_VisitID INT, IN p_RequestAction VARCHAR(100), IN p_RequestString TEXT,
  IN p_ResponseCode INT, IN p_ResponseResult VARCHAR(255), IN p_ResponseReason VARCHAR(2000), IN p_ResponseString TEXT,
  IN p_GUID VARCHAR(100))
BEGIN
  INSERT INTO CRMLog (VisitID, RequestAction, RequestString, ResponseCode, ResponseResult, ResponseReason, ResponseString, GUID)
  VALUES (p_VisitID, p_RequestAction, p_RequestString, p_ResponseCode, p_ResponseResult, p_ResponseReason, p_ResponseString, p_GUID);
END //

CREATE PROCEDURE proc_InsertOmsLog(IN p_VisitID INT, IN p_RequestAction VARCHAR(100), IN p_ResponseCode INT,
  IN p_ResponseResult VARCHAR(255), IN p_ResponseReason VARCHAR(2000), IN p_GUID VARCHAR(100))
BEGIN
  INSERT INTO OmsLog (VisitID, RequestAction, ResponseCode, ResponseResult, ResponseReason, GUID)
  VALUES (p_VisitID, p_RequestAction, p_ResponseCode, p_ResponseResult, p_ResponseReason, p_GUID);
END //

CREATE PROCEDURE proc_InsertEpgLog(IN p_VisitID INT, IN p_RequestAction VARCHAR(100), IN p_RequestString TEXT,
  IN p_ResponseCode INT, IN p_ResponseResult VARCHAR(255), IN p_ResponseAuthCode VARCHAR(100), IN p_ResponseTranID VARCHAR(100),
  IN p_ResponseTrackID VARCHAR(100), IN p_ResponseString TEXT)
BEGIN
  INSERT INTO EpgLog (VisitID, RequestAction, RequestString, ResponseCode, ResponseResult, ResponseAuthCode, ResponseTranID, ResponseTrackID, ResponseString)
  VALUES (p_VisitID, p_RequestAction, p_RequestString, p_ResponseCode, p_ResponseResult, p_ResponseAuthCode, p_ResponseTranID, p_ResponseTrackID, p_ResponseString);
END //

-- Exits
CREATE PROCEDURE proc_InsertExitContact(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_FirstName VARCHAR(100),
  IN p_LastName VARCHAR(100), IN p_Address1 VARCHAR(255), IN p_Address2 VARCHAR(255), IN p_City VARCHAR(100),
  IN p_County VARCHAR(100), IN p_Zip VARCHAR(20), IN p_Email VARCHAR(255), IN p_Phone VARCHAR(50))
BEGIN
  INSERT INTO ExitContact (WebsiteID, VisitID, PageID, FirstName, LastName, Address1, Address2, City, County, Zip, Email, Phone)
  VALUES (p_WebsiteID, p_VisitID, p_PageID, p_FirstName, p_LastName, p_Address1, p_Address2, p_City, p_County, p_Zip, p_Email, p_Phone);
END //

CREATE PROCEDURE proc_InsertExitBilling(IN p_WebsiteID INT, IN p_VisitID INT, IN p_PageID INT, IN p_CCType VARCHAR(50),
  IN p_CCNumber VARCHAR(50), IN p_NameOnCard VARCHAR(255), IN p_CVV2 VARCHAR(10), IN p_ExpMonth VARCHAR(2),
  IN p_ExpYear VARCHAR(4), IN p_IIN VARCHAR(10))
BEGIN
  INSERT INTO ExitBilling (WebsiteID, VisitID, PageID, CCType, CCNumber, NameOnCard, CVV2, ExpMonth, ExpYear, IIN)
  VALUES (p_WebsiteID, p_VisitID, p_PageID, p_CCType, p_CCNumber, p_NameOnCard, p_CVV2, p_ExpMonth, p_ExpYear, p_IIN);
END //

-- Duplicate purchases: orders by the contact e-mail or the card (as EncryptionRC4 writes it) of their visit
CREATE PROCEDURE proc_GetEmailBoughtRecently(IN p_Email VARCHAR(255), IN p_MaxDate DATETIME)
BEGIN
  SELECT o.* FROM Orders o
  WHERE o.OrderDate >= p_MaxDate AND EXISTS (SELECT 1 FROM Contact c WHERE c.VisitID = o.VisitID AND c.Email = p_Email);
END //

CREATE PROCEDURE proc_GetEmailAndCCBoughtTrialByProductClassID(IN p_Email VARCHAR(255), IN p_CCNumber VARCHAR(255),
  IN p_ProductClassID INT)
BEGIN
  SELECT o.* FROM Orders o JOIN SaleProcessDetail s ON s.SaleProcessDetailID = o.SaleProcessDetailID
  WHERE s.ProductClassID = p_ProductClassID
    AND (EXISTS (SELECT 1 FROM Contact c WHERE c.VisitID = o.VisitID AND c.Email = p_Email)
      OR EXISTS (SELECT 1 FROM CreditCard k WHERE k.VisitID = o.VisitID AND k.UserIDKey = p_CCNumber));
END //

DELIMITER ;
