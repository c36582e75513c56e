-- One table a record type of MzServiceTickerModel, one column a property; the temporary table
-- holds the columns that every record type shares.
CREATE TEMPORARY TABLE "BusinessObject" ("Deleted" boolean NOT NULL DEFAULT false, "CreatedBy" text,
    "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "Contract" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL);
CREATE TABLE "Enterprise" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL);
CREATE TABLE "License" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL);
CREATE TABLE "Log" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL);
CREATE TABLE "Ticket" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL);
CREATE TABLE "UserContract" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL);
CREATE TABLE "Track" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL,
    "RfidTagSerial" text, "RfidCollPointId" integer NOT NULL, "TrackedAssetId" integer NOT NULL,
    "TrackDateTime" timestamp);
CREATE TABLE "User" ("Id" serial PRIMARY KEY, LIKE "BusinessObject" INCLUDING ALL,
    "Username" text, "Password" text, "PasswordExpired" boolean NOT NULL DEFAULT false,
    "Enabled" boolean NOT NULL DEFAULT false, "LastLogon" timestamp);
