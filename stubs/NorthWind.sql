-- Sample catalog "NorthWind" for the SQL Server stand-in (see OleDb.cs): tables, keys and a view in
-- SQL Server's types, in the dialect that the stand-in's engine runs, and the catalog rows that
-- describe the stored procedures.
CREATE TABLE [Categories] (
	[CategoryID] integer PRIMARY KEY AUTOINCREMENT,
	[CategoryName] nvarchar(15) NOT NULL,
	[Description] ntext NULL);
CREATE UNIQUE INDEX [IX_Categories_CategoryName] ON [Categories] ([CategoryName]);

CREATE TABLE [Products] (
	[ProductID] integer PRIMARY KEY AUTOINCREMENT,
	[ProductName] nvarchar(40) NOT NULL,
	[CategoryID] integer NULL REFERENCES [Categories] ([CategoryID]),
	[UnitPrice] money NULL DEFAULT (0),
	[Weight] real NULL DEFAULT (0.5),
	[Discontinued] bit NOT NULL DEFAULT (0));

CREATE TABLE [Orders] (
	[OrderID] integer PRIMARY KEY AUTOINCREMENT,
	[CustomerName] nvarchar(40) NOT NULL,
	[OrderDate] datetime NULL DEFAULT (getdate()),
	[ShipCountry] nvarchar(15) NULL DEFAULT ('UK'));

CREATE TABLE [OrderDetails] (
	[OrderID] integer NOT NULL REFERENCES [Orders] ([OrderID]),
	[ProductID] integer NOT NULL REFERENCES [Products] ([ProductID]),
	[Quantity] smallint NOT NULL DEFAULT (1),
	PRIMARY KEY ([OrderID], [ProductID]));

CREATE TABLE [Shipments] (
	[ShipmentID] integer PRIMARY KEY AUTOINCREMENT,
	[OrderID] integer NOT NULL,
	[ProductID] integer NOT NULL,
	[ShippedOn] datetime NULL,
	[CARGO] nvarchar(40) NULL,
	FOREIGN KEY ([OrderID], [ProductID]) REFERENCES [OrderDetails] ([OrderID], [ProductID]));

CREATE TABLE [Product Log] (
	[LogID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[Message] nvarchar(200) NOT NULL,
	[LoggedOn] datetime NULL DEFAULT (getdate()));

CREATE VIEW [ProductList] AS
	SELECT p.[ProductID], p.[ProductName], c.[CategoryName]
	FROM [Products] p LEFT JOIN [Categories] c ON c.[CategoryID] = p.[CategoryID];

-- Stored procedures: SalesByCategory (@CategoryName nvarchar(15)) and
-- ProductCountByCategory (@CategoryID int, @ProductCount int OUTPUT).
INSERT INTO sysobjects (id, name, xtype) VALUES (1001, 'SalesByCategory', 'P'), (1002, 'ProductCountByCategory', 'P');
INSERT INTO syscolumns (id, name, xtype, xusertype, length, colid, isoutparam) VALUES
	(1001, '@CategoryName', 231, 231, 30, 1, 0),
	(1002, '@CategoryID', 56, 56, 4, 1, 0),
	(1002, '@ProductCount', 56, 56, 4, 2, 1);
