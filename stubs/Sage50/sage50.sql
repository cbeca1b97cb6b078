-- STAND-IN: the Sage 50 ledger database, which Sage 50 serves through ODBC as DSN SageLine50v<version>.
-- The tables and columns the Sage 50 package selects, with a few rows; setup.sh builds it into SQLite.
CREATE TABLE COUNTRY_CODE (CODE TEXT PRIMARY KEY, NAME TEXT);
CREATE TABLE CURRENCY (CODE TEXT, NUMBER SMALLINT, BASE_CURRENCY SMALLINT);
CREATE TABLE NOMINAL_LEDGER (ACCOUNT_REF TEXT, NAME TEXT, RECORD_DELETED SMALLINT);
CREATE TABLE SALES_LEDGER (ACCOUNT_REF TEXT, NAME TEXT, ADDRESS_1 TEXT, ADDRESS_2 TEXT, ADDRESS_3 TEXT,
  ADDRESS_4 TEXT, ADDRESS_5 TEXT, TELEPHONE TEXT, FAX TEXT, PAYMENT_DUE_DAYS SMALLINT,
  PAYMENT_DUE_FROM_TEXT TEXT, DEF_TAX_CODE TEXT, STATUS_NUMBER SMALLINT, CURRENCY SMALLINT,
  COUNTRY_CODE TEXT, RECORD_DELETED SMALLINT);
CREATE TABLE PURCHASE_LEDGER (ACCOUNT_REF TEXT, NAME TEXT, ADDRESS_1 TEXT, ADDRESS_2 TEXT, ADDRESS_3 TEXT,
  ADDRESS_4 TEXT, ADDRESS_5 TEXT, TELEPHONE TEXT, FAX TEXT, PAYMENT_DUE_DAYS SMALLINT,
  PAYMENT_DUE_FROM_TEXT TEXT, DEF_TAX_CODE TEXT, STATUS_NUMBER SMALLINT, CURRENCY SMALLINT,
  COUNTRY_CODE TEXT, RECORD_DELETED SMALLINT);

INSERT INTO COUNTRY_CODE VALUES ('GB', 'United Kingdom'), ('DE', 'Germany');
INSERT INTO CURRENCY VALUES ('GBP', 1, 1), ('EUR', 2, 0);
INSERT INTO NOMINAL_LEDGER VALUES ('4000', 'Sales', 0), ('5000', 'Purchases', 0), ('1001', 'Stock', 0),
  ('1002', 'Stock warehouse 2', 0), ('9999', 'Closed account', 1);
INSERT INTO SALES_LEDGER VALUES
  ('C001', 'Alpha Retail', '1 High Street', 'Piccadilly', 'Manchester', 'Greater Manchester', 'M1 1AA',
   '01614960000', '01614960001', 30, 'Days from invoice', 'T1', 0, 1, 'GB', 0),
  ('C002', 'Beta Handel GmbH', 'Hauptstrasse 5', '', 'Berlin', '', '10115',
   '+49 30 1234567', '', 14, 'Days from invoice', 'T4', 1, 2, 'DE', 0),
  ('C003', 'Gone Trading', '9 Old Road', '', 'Leeds', '', 'LS1 1AA', '', '', 30, 'Days from invoice', 'T1', 0, 1, 'GB', 1);
INSERT INTO PURCHASE_LEDGER VALUES
  ('S001', 'Parts Supply Co', '2 Mill Lane', '', 'Leeds', 'West Yorkshire', 'LS2 2BB',
   '01134960000', '', 30, 'Days from invoice', 'T1', 0, 1, 'GB', 0),
  ('S002', 'Office World', '3 Market Street', '', 'York', '', 'YO1 1CC',
   '01904960000', '', 30, 'Days from invoice', 'T20', 0, 1, 'GB', 0);
