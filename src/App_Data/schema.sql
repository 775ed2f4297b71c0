CREATE TABLE ads (Id INTEGER PRIMARY KEY AUTOINCREMENT, title nvarchar, photo nvarchar, description nvarchar, price nvarchar, contactName nvarchar, email nvarchar, phone nvarchar, location nvarchar, address nvarchar);
CREATE TABLE registerdAds (Id INTEGER PRIMARY KEY AUTOINCREMENT, uid int, adId int);
CREATE TABLE registerdUsers (Id INTEGER PRIMARY KEY AUTOINCREMENT, username nvarchar, email nvarchar, password nvarchar);
