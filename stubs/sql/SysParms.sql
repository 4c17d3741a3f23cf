-- The POS's local parameter table in TDLS's and TDCY's database, as TDDbHelper reads and writes it.
CREATE TABLE IF NOT EXISTS SysParms (
  TenantId INTEGER NOT NULL,
  KeyId TEXT NOT NULL,
  KeyValue TEXT,
  PRIMARY KEY (TenantId, KeyId)
);
