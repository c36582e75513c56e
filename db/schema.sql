-- One table a record type of MzServiceTickerModel, one column a property.
CREATE TABLE "Contract" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "Enterprise" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "License" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "Log" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "Ticket" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "UserContract" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp);
CREATE TABLE "User" ("Id" serial PRIMARY KEY, "Deleted" boolean NOT NULL DEFAULT false,
    "CreatedBy" text, "CreateDateTime" timestamp, "LastChangedBy" text, "LastChangeDateTime" timestamp,
    "Username" text, "Password" text, "PasswordExpired" boolean NOT NULL DEFAULT false,
    "Enabled" boolean NOT NULL DEFAULT false, "LastLogon" timestamp);
