CREATE TABLE medicines (Id integer PRIMARY KEY AUTOINCREMENT, medicinename nvarchar, medicineprice integer NOT NULL, medicineimage nvarchar, pid integer NOT NULL DEFAULT 0);
CREATE TABLE surgicals (Id integer PRIMARY KEY AUTOINCREMENT, surgicalname nvarchar, surgicalprice integer NOT NULL, surgicalimage nvarchar, pid integer NOT NULL DEFAULT 0);
CREATE TABLE consumers (Id integer PRIMARY KEY AUTOINCREMENT, consumername nvarchar, consumerprice integer NOT NULL, consumerimage nvarchar, pid integer NOT NULL DEFAULT 0);
CREATE TABLE healthcares (Id integer PRIMARY KEY AUTOINCREMENT, healthname nvarchar, halthprice integer NOT NULL, healthimage nvarchar, pid integer NOT NULL DEFAULT 0);
CREATE TABLE users (Id integer PRIMARY KEY AUTOINCREMENT, Email nvarchar, Password nvarchar, Role nvarchar);
-- A product id is looked up in all four product tables, so each table counts from its own million.
INSERT INTO sqlite_sequence (name, seq) VALUES ('surgicals', 1000000), ('consumers', 2000000), ('healthcares', 3000000);
