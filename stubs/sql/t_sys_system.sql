-- The POS's local parameter table in item.db (ZM9, BALV3, FSV9, YYTV3, BAKEV9, BALV8), as DbHelper reads and writes it.
CREATE TABLE IF NOT EXISTS t_sys_system (
  sys_var_id TEXT NOT NULL,
  sys_var_name TEXT,
  sys_var_value TEXT,
  memo TEXT,
  branch_no TEXT NOT NULL,
  oper_id TEXT,
  PRIMARY KEY (sys_var_id, branch_no)
);
