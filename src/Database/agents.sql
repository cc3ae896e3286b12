-- Schema of the agents database: psql -d agents -f agents.sql
CREATE TABLE "AgentType" (
    "ID" serial PRIMARY KEY,
    "Title" text NOT NULL
);

CREATE TABLE "Agent" (
    "ID" serial PRIMARY KEY,
    "Title" text NOT NULL,
    "AgentTypeID" int NOT NULL REFERENCES "AgentType" ("ID"),
    "Address" text,
    "INN" text,
    "KPP" text,
    "DirectorName" text,
    "Phone" text,
    "Email" text,
    "Logo" text,
    "Priority" int NOT NULL
);

CREATE TABLE "ProductSale" (
    "ID" serial PRIMARY KEY,
    "AgentID" int NOT NULL REFERENCES "Agent" ("ID") ON DELETE CASCADE,
    "ProductCount" int NOT NULL
);

-- GetTypeIndex turns combo index i into type ID i + 1, so the IDs run 1..n in list order.
INSERT INTO "AgentType" ("Title") VALUES ('ЗАО'), ('МКК'), ('МФО'), ('ОАО'), ('ООО'), ('ПАО');
