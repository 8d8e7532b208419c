CREATE TABLE Messages (Id integer PRIMARY KEY AUTOINCREMENT NOT NULL, Subject nvarchar, Body nvarchar, IsUnread bit NOT NULL, Type int NOT NULL, Date datetime NOT NULL, DeletedFromType integer, MsgServerID nvarchar, Account nvarchar);
CREATE TABLE Recipients (Id integer PRIMARY KEY AUTOINCREMENT NOT NULL, Email nvarchar, Name nvarchar);
CREATE TABLE MessageRecipients (Id integer PRIMARY KEY AUTOINCREMENT NOT NULL, MailID integer NOT NULL REFERENCES Messages(Id) ON DELETE CASCADE, RecipientID integer NOT NULL REFERENCES Recipients(Id), RecipientType integer NOT NULL);
CREATE TABLE Attachments (Id integer PRIMARY KEY AUTOINCREMENT NOT NULL, FileName nvarchar, Size integer NOT NULL, MailID integer REFERENCES Messages(Id) ON DELETE CASCADE);
CREATE INDEX IX_Messages_Type ON Messages(Type);
CREATE INDEX IX_MessageRecipients_MailID ON MessageRecipients(MailID);
