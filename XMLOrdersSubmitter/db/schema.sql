-- The XML Orders Submitter's database, in PostgreSQL's dialect (it is reached through the SQL Server
-- stand-in in stubs/): the tables, one function per stored procedure that the program calls (a call
-- of @Name arrives as name => value, so each parameter is named as the program names it, lower-cased),
-- the Employee table and the lookup rows the program relies on.
-- Parameters default to NULL: a C# null parameter value arrives as "not supplied". Output parameters
-- (@rtnvar, @rtn_code) are the result columns of the same name.

CREATE TABLE OrdStatus (Code int PRIMARY KEY, Name varchar(50) NOT NULL);
CREATE TABLE PayStatus (Code int PRIMARY KEY, Name varchar(50) NOT NULL);
CREATE TABLE PayVia (Code int PRIMARY KEY, Name varchar(50) NOT NULL);
CREATE TABLE ShipVia (Code int PRIMARY KEY, Name varchar(50) NOT NULL);
CREATE TABLE Currency (Code int PRIMARY KEY, Name varchar(3) NOT NULL);
CREATE TABLE ExchangeRate (CurFrom varchar(3), CurTo varchar(3), Rate numeric(18, 6), PRIMARY KEY (CurFrom, CurTo));
CREATE TABLE Country (ID int PRIMARY KEY, Code2 varchar(2) NOT NULL, EN varchar(100) NOT NULL, PostCodeFormat varchar(20));
CREATE TABLE StateProv (ID varchar(3) PRIMARY KEY, Name varchar(100) NOT NULL, CountryID int NOT NULL REFERENCES Country);
CREATE TABLE ShippingMethods (Description varchar(100) PRIMARY KEY, Code varchar(10) NOT NULL);
CREATE TABLE Business (BusID int PRIMARY KEY, BusName varchar(100) NOT NULL);
CREATE TABLE Site (ID int PRIMARY KEY, CountryID int NOT NULL, TradeDirect int NOT NULL, WorldShip int NOT NULL);
CREATE TABLE Employee (ID serial PRIMARY KEY, UserID varchar(100) NOT NULL UNIQUE, BusID int NOT NULL, Site int NOT NULL);

CREATE TABLE Products (
    ID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    BusID int NOT NULL,
    ProdCode varchar(50) NOT NULL,
    ProdName varchar(100) NOT NULL,
    Cost numeric(18, 2) NOT NULL DEFAULT 0,
    Cur varchar(3) NOT NULL DEFAULT 'USD'
);

CREATE TABLE Customer (
    ID serial PRIMARY KEY,
    BusID int NOT NULL,
    CustID varchar(10) NOT NULL,
    FName varchar(100), LName varchar(100), DisplayName varchar(200), Company varchar(100),
    Address1 varchar(200), Address2 varchar(200), City varchar(100), County varchar(100), Prov varchar(100),
    PostalCode varchar(20), Country int, DayPh varchar(50), EveningPh varchar(50), Email varchar(255),
    CreateDate timestamp NOT NULL DEFAULT now(),
    LastModBy uuid
);

CREATE TABLE Orders (
    ID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    OrderID varchar(50) NOT NULL UNIQUE,
    BusID int NOT NULL,
    PONumber varchar(50),
    CreateDate timestamp NOT NULL DEFAULT now(),
    OrdStatus int NOT NULL,
    BillToID int NOT NULL DEFAULT 0,
    ShipToID int NOT NULL DEFAULT 0,
    PayStatus int NOT NULL,
    PayVia int NOT NULL DEFAULT 0,
    PayRefNo varchar(50),
    PayRefDate timestamp,
    ShipVia int NOT NULL DEFAULT 0,
    BestShipMethod int NOT NULL DEFAULT 0,
    ServiceType varchar(20),
    ShipAcct varchar(50),
    ShipNotes text,
    TrackingNo varchar(50),
    ShipDate timestamp,
    URLRef text,
    FirstPage text,
    SubTotal numeric(18, 2) NOT NULL DEFAULT 0,
    Amount numeric(18, 2) NOT NULL DEFAULT 0,
    ShippingCharge numeric(18, 2) NOT NULL DEFAULT 0,
    Cur int NOT NULL DEFAULT 0,
    LastModBy uuid
);

CREATE TABLE OrderItems (
    ID serial PRIMARY KEY,
    OrdID uuid NOT NULL REFERENCES Orders ON DELETE CASCADE,
    ProdID uuid NOT NULL REFERENCES Products,
    Qty int NOT NULL,
    Amount numeric(18, 2) NOT NULL,
    LastModBy uuid
);

-- Lookups by name return the code, or no row; lookups by code return the name.
CREATE FUNCTION GetOrdStatusCode(name text DEFAULT NULL) RETURNS TABLE (Code int)
    LANGUAGE sql AS $$ SELECT s.Code FROM OrdStatus s WHERE lower(s.Name) = lower(GetOrdStatusCode.name) $$;
CREATE FUNCTION GetPayStatusCode(name text DEFAULT NULL) RETURNS TABLE (Code int)
    LANGUAGE sql AS $$ SELECT s.Code FROM PayStatus s WHERE lower(s.Name) = lower(GetPayStatusCode.name) $$;
CREATE FUNCTION GetPayViaCode(name text DEFAULT NULL) RETURNS TABLE (Code int)
    LANGUAGE sql AS $$ SELECT s.Code FROM PayVia s WHERE lower(s.Name) = lower(GetPayViaCode.name) $$;
CREATE FUNCTION GetShipViaCode(name text DEFAULT NULL) RETURNS TABLE (Code int)
    LANGUAGE sql AS $$ SELECT s.Code FROM ShipVia s WHERE lower(s.Name) = lower(GetShipViaCode.name) $$;
CREATE FUNCTION GetCurrencyCode(name text DEFAULT NULL) RETURNS TABLE (Code int)
    LANGUAGE sql AS $$ SELECT s.Code FROM Currency s WHERE lower(s.Name) = lower(GetCurrencyCode.name) $$;
CREATE FUNCTION GetOrdStatusByID(code int DEFAULT NULL) RETURNS TABLE (Name varchar)
    LANGUAGE sql AS $$ SELECT s.Name FROM OrdStatus s WHERE s.Code = GetOrdStatusByID.code $$;
CREATE FUNCTION GetPayStatusByID(code int DEFAULT NULL) RETURNS TABLE (Name varchar)
    LANGUAGE sql AS $$ SELECT s.Name FROM PayStatus s WHERE s.Code = GetPayStatusByID.code $$;
CREATE FUNCTION GetPayViaMethod(code int DEFAULT NULL) RETURNS TABLE (Name varchar)
    LANGUAGE sql AS $$ SELECT s.Name FROM PayVia s WHERE s.Code = GetPayViaMethod.code $$;
CREATE FUNCTION GetShipViaMethod(code int DEFAULT NULL) RETURNS TABLE (Name varchar)
    LANGUAGE sql AS $$ SELECT s.Name FROM ShipVia s WHERE s.Code = GetShipViaMethod.code $$;
CREATE FUNCTION GetCurrency(code int DEFAULT NULL) RETURNS TABLE (Name varchar)
    LANGUAGE sql AS $$ SELECT s.Name FROM Currency s WHERE s.Code = GetCurrency.code $$;

-- A country is found by its two-letter code or its English name.
CREATE FUNCTION GetCountryID(country text DEFAULT NULL) RETURNS TABLE (ID int)
    LANGUAGE sql AS $$ SELECT c.ID FROM Country c
        WHERE upper(c.Code2) = upper(GetCountryID.country) OR upper(c.EN) = upper(GetCountryID.country) $$;
CREATE FUNCTION GetCountryCodeByID(id int DEFAULT NULL) RETURNS TABLE (Code2 varchar)
    LANGUAGE sql AS $$ SELECT c.Code2 FROM Country c WHERE c.ID = GetCountryCodeByID.id $$;
CREATE FUNCTION GetCountryCodes() RETURNS TABLE (EN varchar, Code2 varchar)
    LANGUAGE sql AS $$ SELECT c.EN, c.Code2 FROM Country c ORDER BY c.ID $$;
CREATE FUNCTION GetStateCodes(countryid int DEFAULT NULL) RETURNS TABLE (ID varchar, Name varchar)
    LANGUAGE sql AS $$ SELECT s.ID, s.Name FROM StateProv s WHERE s.CountryID = GetStateCodes.countryid ORDER BY s.ID $$;
CREATE FUNCTION GetStateCode(state varchar DEFAULT NULL) RETURNS TABLE (rtn_code varchar)
    LANGUAGE sql AS $$ SELECT s.ID FROM StateProv s WHERE upper(s.Name) = upper($1) OR upper(s.ID) = upper($1) LIMIT 1 $$;
CREATE FUNCTION GetCountryByProv(prov varchar DEFAULT NULL) RETURNS TABLE (Code2 varchar)
    LANGUAGE sql AS $$ SELECT c.Code2 FROM StateProv s JOIN Country c ON c.ID = s.CountryID
        WHERE upper(s.ID) = upper(GetCountryByProv.prov) OR upper(s.Name) = upper(GetCountryByProv.prov) LIMIT 1 $$;
CREATE FUNCTION GetPostCodeFormatByCountryID(countryid int DEFAULT NULL) RETURNS TABLE (PostCodeFormat varchar)
    LANGUAGE sql AS $$ SELECT c.PostCodeFormat FROM Country c
        WHERE c.ID = GetPostCodeFormatByCountryID.countryid AND c.PostCodeFormat IS NOT NULL $$;
CREATE FUNCTION GetShippingMethods() RETURNS TABLE (Description varchar, Code varchar)
    LANGUAGE sql AS $$ SELECT m.Description, m.Code FROM ShippingMethods m $$;
CREATE FUNCTION GetBusinessLst() RETURNS SETOF Business
    LANGUAGE sql AS $$ SELECT * FROM Business ORDER BY BusID $$;
CREATE FUNCTION GetSiteByID(site_id int DEFAULT NULL) RETURNS SETOF Site
    LANGUAGE sql AS $$ SELECT * FROM Site s WHERE s.ID = GetSiteByID.site_id $$;
CREATE FUNCTION GetExchange(value numeric DEFAULT NULL, curfrom varchar DEFAULT NULL, curto varchar DEFAULT NULL)
        RETURNS TABLE (rtnvar numeric)
    LANGUAGE sql AS $$ SELECT round($1 * CASE WHEN upper($2) = upper($3) THEN 1 ELSE
        (SELECT e.Rate FROM ExchangeRate e WHERE e.CurFrom = upper($2) AND e.CurTo = upper($3)) END, 4) $$;

-- Products; codes are kept without the merchant prefix.
CREATE FUNCTION GetProductByID(id uuid DEFAULT NULL) RETURNS SETOF Products
    LANGUAGE sql AS $$ SELECT * FROM Products p WHERE p.ID = GetProductByID.id $$;
CREATE FUNCTION GetProdID(prodcode text DEFAULT NULL) RETURNS TABLE (ID uuid)
    LANGUAGE sql AS $$ SELECT p.ID FROM Products p WHERE p.ProdCode = GetProdID.prodcode ORDER BY p.BusID LIMIT 1 $$;
CREATE FUNCTION GetProductLstByBusID(busid int DEFAULT NULL) RETURNS SETOF Products
    LANGUAGE sql AS $$ SELECT * FROM Products p WHERE p.BusID = GetProductLstByBusID.busid ORDER BY p.ProdCode $$;
CREATE FUNCTION InsProduct(busid int DEFAULT NULL, prodcode text DEFAULT NULL, prodname text DEFAULT NULL,
        cost numeric DEFAULT 0, cur text DEFAULT 'USD') RETURNS SETOF Products
    LANGUAGE sql AS $$ INSERT INTO Products (BusID, ProdCode, ProdName, Cost, Cur) VALUES ($1, $2, $3, $4, $5) RETURNING * $$;

-- Customers.
CREATE FUNCTION CheckCustID(custid text DEFAULT NULL) RETURNS TABLE (ID int)
    LANGUAGE sql AS $$ SELECT c.ID FROM Customer c WHERE c.CustID = CheckCustID.custid $$;
CREATE FUNCTION LookupCustomerData(custid text DEFAULT NULL, email text DEFAULT NULL) RETURNS SETOF Customer
    LANGUAGE sql AS $$ SELECT * FROM Customer c
        WHERE c.CustID = LookupCustomerData.custid OR c.Email = LookupCustomerData.email ORDER BY c.ID $$;
CREATE FUNCTION GetCustomerDataById(id int DEFAULT NULL) RETURNS SETOF Customer
    LANGUAGE sql AS $$ SELECT * FROM Customer c WHERE c.ID = GetCustomerDataById.id $$;
-- Returns the new id as a decimal, as SCOPE_IDENTITY() does.
CREATE FUNCTION InsCustomer(busid int DEFAULT NULL, custid text DEFAULT NULL, fname text DEFAULT NULL,
        lname text DEFAULT NULL, displayname text DEFAULT NULL, company text DEFAULT NULL, address1 text DEFAULT NULL,
        address2 text DEFAULT NULL, city text DEFAULT NULL, county text DEFAULT NULL, prov text DEFAULT NULL,
        postalcode text DEFAULT NULL, country int DEFAULT NULL, dayph text DEFAULT NULL, eveningph text DEFAULT NULL,
        email text DEFAULT NULL, createdate timestamp DEFAULT now(), lastmodby uuid DEFAULT NULL)
        RETURNS TABLE (NewID numeric)
    LANGUAGE sql AS $$ INSERT INTO Customer (BusID, CustID, FName, LName, DisplayName, Company, Address1, Address2,
        City, County, Prov, PostalCode, Country, DayPh, EveningPh, Email, CreateDate, LastModBy)
        VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, coalesce($17, now()), $18)
        RETURNING ID::numeric $$;
CREATE FUNCTION UpdateCustomer(id int DEFAULT NULL, busid int DEFAULT NULL, fname text DEFAULT NULL,
        lname text DEFAULT NULL, displayname text DEFAULT NULL, company text DEFAULT NULL, address1 text DEFAULT NULL,
        address2 text DEFAULT NULL, city text DEFAULT NULL, county text DEFAULT NULL, prov text DEFAULT NULL,
        postalcode text DEFAULT NULL, country int DEFAULT NULL, dayph text DEFAULT NULL, eveningph text DEFAULT NULL,
        email text DEFAULT NULL, lastmodby uuid DEFAULT NULL) RETURNS void
    LANGUAGE sql AS $$ UPDATE Customer SET BusID = $2, FName = $3, LName = $4, DisplayName = $5, Company = $6,
        Address1 = $7, Address2 = $8, City = $9, County = $10, Prov = $11, PostalCode = $12, Country = $13,
        DayPh = $14, EveningPh = $15, Email = $16, LastModBy = $17 WHERE Customer.ID = $1 $$;

-- Orders and their items.
CREATE FUNCTION InsOrder(orderid text DEFAULT NULL, busid int DEFAULT NULL, ponumber text DEFAULT NULL,
        createdate timestamp DEFAULT now(), ordstatus int DEFAULT NULL, billtoid int DEFAULT 0, shiptoid int DEFAULT 0,
        paystatus int DEFAULT NULL, payvia int DEFAULT 0, payrefno text DEFAULT NULL, payrefdate timestamp DEFAULT NULL,
        shipvia int DEFAULT 0, bestshipmethod int DEFAULT 0, servicetype text DEFAULT NULL, shipacct text DEFAULT NULL,
        shipnotes text DEFAULT NULL, trackingno text DEFAULT NULL, shipdate timestamp DEFAULT NULL,
        urlref text DEFAULT NULL, firstpage text DEFAULT NULL, subtotal numeric DEFAULT 0, amount numeric DEFAULT 0,
        shippingcharge numeric DEFAULT 0, cur int DEFAULT 0, lastmodby uuid DEFAULT NULL) RETURNS TABLE (NewID uuid)
    LANGUAGE sql AS $$ INSERT INTO Orders (OrderID, BusID, PONumber, CreateDate, OrdStatus, BillToID, ShipToID,
        PayStatus, PayVia, PayRefNo, PayRefDate, ShipVia, BestShipMethod, ServiceType, ShipAcct, ShipNotes, TrackingNo,
        ShipDate, URLRef, FirstPage, SubTotal, Amount, ShippingCharge, Cur, LastModBy)
        VALUES ($1, $2, $3, coalesce($4, now()), $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18,
        $19, $20, $21, $22, $23, $24, $25)
        RETURNING ID $$;
CREATE FUNCTION UpdateOrder(orderid text DEFAULT NULL, ponumber text DEFAULT NULL, ordstatus int DEFAULT NULL,
        paystatus int DEFAULT NULL, payvia int DEFAULT 0, payrefno text DEFAULT NULL, payrefdate timestamp DEFAULT NULL,
        shipvia int DEFAULT 0, bestshipmethod int DEFAULT 0, servicetype text DEFAULT NULL, shipacct text DEFAULT NULL,
        trackingno text DEFAULT NULL, shipdate timestamp DEFAULT NULL, shipnotes text DEFAULT NULL,
        urlref text DEFAULT NULL, firstpage text DEFAULT NULL, subtotal numeric DEFAULT 0, amount numeric DEFAULT 0,
        shippingcharge numeric DEFAULT 0, cur int DEFAULT 0, lastmodby uuid DEFAULT NULL) RETURNS void
    LANGUAGE sql AS $$ UPDATE Orders SET PONumber = $2, OrdStatus = $3, PayStatus = $4, PayVia = $5, PayRefNo = $6,
        PayRefDate = $7, ShipVia = $8, BestShipMethod = $9, ServiceType = $10, ShipAcct = $11, TrackingNo = $12,
        ShipDate = $13, ShipNotes = $14, URLRef = $15, FirstPage = $16, SubTotal = $17, Amount = $18,
        ShippingCharge = $19, Cur = $20, LastModBy = $21 WHERE Orders.OrderID = $1 $$;
CREATE FUNCTION GetOrderById(orderid text DEFAULT NULL) RETURNS SETOF Orders
    LANGUAGE sql AS $$ SELECT * FROM Orders o WHERE o.OrderID = GetOrderById.orderid $$;
CREATE FUNCTION GetOrdersNoTracking(busid int DEFAULT NULL) RETURNS SETOF Orders
    LANGUAGE sql AS $$ SELECT * FROM Orders o WHERE o.BusID = GetOrdersNoTracking.busid
        AND coalesce(o.TrackingNo, '') = '' ORDER BY o.CreateDate, o.OrderID $$;
CREATE FUNCTION SaveOrderStatus(orderid text DEFAULT NULL, ordstatus int DEFAULT NULL) RETURNS void
    LANGUAGE sql AS $$ UPDATE Orders SET OrdStatus = $2 WHERE Orders.OrderID = $1 $$;
CREATE FUNCTION DeleteOrder(orderid text DEFAULT NULL) RETURNS void
    LANGUAGE sql AS $$ DELETE FROM Orders WHERE Orders.OrderID = $1 $$;
CREATE FUNCTION GetOrderItems(ordid uuid DEFAULT NULL) RETURNS SETOF OrderItems
    LANGUAGE sql AS $$ SELECT * FROM OrderItems i WHERE i.OrdID = GetOrderItems.ordid ORDER BY i.ID $$;
CREATE FUNCTION DeleteOrderItems(ordid uuid DEFAULT NULL) RETURNS void
    LANGUAGE sql AS $$ DELETE FROM OrderItems WHERE OrderItems.OrdID = $1 $$;
CREATE FUNCTION InsOrderItem(ordid uuid DEFAULT NULL, prodid uuid DEFAULT NULL, qty int DEFAULT NULL,
        amount numeric DEFAULT NULL, lastmodby uuid DEFAULT NULL) RETURNS void
    LANGUAGE sql AS $$ INSERT INTO OrderItems (OrdID, ProdID, Qty, Amount, LastModBy) VALUES ($1, $2, $3, $4, $5) $$;

-- Lookup rows.
INSERT INTO OrdStatus VALUES (1, 'Active'), (2, 'In Progress'), (3, 'Shipped'), (4, 'Cancelled');
INSERT INTO PayStatus VALUES (1, 'Pending'), (2, 'Settled'), (3, 'Refunded');
INSERT INTO PayVia VALUES (1, 'Credit Card'), (2, 'Purchase Order'), (3, 'PayPal');
INSERT INTO ShipVia VALUES (1, 'Flat Rate - Ground'), (2, 'UPS Ground'), (3, 'Royal Mail'), (4, 'Courier'),
    (5, 'USPS Priority Mail');
INSERT INTO Currency VALUES (1, 'USD'), (2, 'GBP'), (3, 'EUR');
INSERT INTO ExchangeRate VALUES ('GBP', 'USD', 1.27), ('EUR', 'USD', 1.08), ('USD', 'GBP', 0.79), ('USD', 'EUR', 0.93);
INSERT INTO Country VALUES (1, 'GB', 'United Kingdom', 'A0 0AA'), (2, 'US', 'United States', '00000-####'),
    (3, 'CA', 'Canada', 'A0A 0A0'), (4, 'IE', 'Ireland', NULL), (5, 'DE', 'Germany', '00000'), (6, 'FR', 'France', '00000');
INSERT INTO StateProv VALUES ('AK', 'Alaska', 2), ('CA', 'California', 2), ('FL', 'Florida', 2), ('IL', 'Illinois', 2),
    ('NY', 'New York', 2), ('TX', 'Texas', 2), ('WA', 'Washington', 2), ('AP', 'Armed Forces Pacific', 2),
    ('ON', 'Ontario', 3), ('QC', 'Quebec', 3), ('BC', 'British Columbia', 3);
INSERT INTO ShippingMethods VALUES ('UPS Ground', 'UPS7'), ('USPS Priority Mail', 'USPSPM'), ('FedEx SmartPost', 'FXSP'),
    ('FedEx International Economy', 'FXIE');
INSERT INTO Business VALUES (1, 'WeFulfillIT'), (2, 'ZenviVel');
INSERT INTO Site VALUES (1, 2, 1, 1);
INSERT INTO Products (BusID, ProdCode, ProdName, Cost, Cur) VALUES
    (1, 'NC101', 'Sample Kit', 0, 'USD'),
    (1, 'DVD1', 'Yoga Basics DVD', 26.00, 'USD'),
    (1, 'DVD2', 'Pilates DVD', 20.00, 'USD'),
    (1, '0001_39', 'Walking Shoe 39', 45.00, 'USD'),
    (2, '5060194210000', 'Face Cream 50ml', 55.50, 'GBP'),
    (2, '5060194210017', 'Hand Cream 30ml', 10.00, 'GBP'),
    (2, '5060194210024', 'Body Lotion 200ml', 18.00, 'GBP'),
    (2, '5060194210222', 'Brightleaf Thank You Sample Kit', 0, 'GBP'),
    (2, 'NC108', 'Sample Kit', 0, 'GBP');
