-- CenDB (PostgreSQL): the users' favourite consent forms, written by setUserFormSet and
-- delUserFormSet (src/Conf/Maps/CenDB.xml). The main database reads them through postgres_fdw.
SET ROLE eform;

CREATE TABLE userformset (
    seq serial PRIMARY KEY,
    instcd varchar(10) NOT NULL,
    userid varchar(20) NOT NULL,
    formcd varchar(20) NOT NULL,
    UNIQUE (instcd, userid, formcd)
);
