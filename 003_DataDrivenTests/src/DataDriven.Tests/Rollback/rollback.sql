-- Re-seeds the Categories and Orders tables: empties them, with the rows that refer to them, and
-- restarts their identities.
TRUNCATE TABLE [Order Details], [Orders], [Products], [Categories] RESTART IDENTITY;
