-- Main database of HospitalSvc (PostgreSQL): the tables and columns that the statements of
-- src/Conf/Maps/HospitalSvc.xml read and write. Codes and dates (YYYYMMDD) are text, as the web
-- methods pass them. Run by serve.sh as the superuser, once, when the database is created.
CREATE EXTENSION postgres_fdw;
CREATE SERVER cendb FOREIGN DATA WRAPPER postgres_fdw OPTIONS (host 'localhost', dbname 'cendb');
CREATE USER MAPPING FOR eform SERVER cendb OPTIONS (user 'eform', password 'eform');
GRANT USAGE ON FOREIGN SERVER cendb TO eform;
SET ROLE eform;

-- favourites (CenDB's table)
CREATE FOREIGN TABLE userformset (
    seq int,
    instcd varchar(10),
    userid varchar(20),
    formcd varchar(20)
) SERVER cendb;

-- institutions, departments and wards
CREATE TABLE inst (
    instcd varchar(10) PRIMARY KEY,
    instnm varchar(100)
);

CREATE TABLE dept (
    instcd varchar(10),
    deptcd varchar(10),
    deptnm varchar(100),
    deptengabbr varchar(20),
    ordtypes varchar(10) DEFAULT '',    -- visit kinds the department sees: O, I, E
    wardyn char(1) DEFAULT 'N',
    PRIMARY KEY (instcd, deptcd)
);

-- users; doctors have a drkind
CREATE TABLE users (
    userid varchar(20),
    instcd varchar(10),
    usernm varchar(50),
    pwd varchar(100),
    deptcd varchar(10),
    jobkindcd varchar(10),
    jobkindnm varchar(50),
    telno varchar(20),
    ioflag varchar(1),
    drkind varchar(10),
    mobiletab varchar(10),              -- the mobile app's default tab
    signimg bytea,
    PRIMARY KEY (userid, instcd)
);

-- the places a user works at, per hospital system (syscd)
CREATE TABLE userdept (
    userid varchar(20),
    syscd varchar(10),
    instcd varchar(10),
    deptcd varchar(10),
    fromdd varchar(8),
    sortno int,
    indexpage varchar(100),
    PRIMARY KEY (userid, syscd, instcd, deptcd)
);

CREATE TABLE patient (
    pid varchar(20) PRIMARY KEY,
    hngnm varchar(50),
    rrgstno1 varchar(6),
    rrgstno2 varchar(7),
    birthdd varchar(8),
    telno varchar(20),
    mpphontel varchar(20),
    addr varchar(200)
);

-- visits: O outpatient, I inpatient, E emergency
CREATE TABLE visit (
    instcd varchar(10),
    pid varchar(20),
    orddd varchar(8),
    cretno int,
    ordtype varchar(2),
    orddeptcd varchar(10),
    orddrid varchar(20),
    dschdd varchar(8),
    wardcd varchar(10),
    roomcd varchar(10),
    insukind varchar(50),
    PRIMARY KEY (instcd, pid, orddd, cretno)
);

CREATE TABLE diag (
    instcd varchar(10),
    pid varchar(20),
    orddd varchar(8),
    cretno int,
    seq int,
    dxcd varchar(20),
    dxnm varchar(200),
    mainyn char(1) DEFAULT 'N',
    PRIMARY KEY (instcd, pid, orddd, cretno, seq)
);

-- operation reservations
CREATE TABLE oprsrv (
    instcd varchar(10),
    oprsrvno varchar(20),
    pid varchar(20),
    cretno int,
    opdd varchar(8),
    opdeptcd varchar(10),
    opdrid varchar(20),
    oproomnm varchar(50),
    opnm varchar(200),
    opdiagnm varchar(200),
    opcnfmdd varchar(8),
    PRIMARY KEY (instcd, oprsrvno)
);

-- consent forms
CREATE TABLE form (
    instcd varchar(10),
    formcd varchar(20),
    formrid serial,
    formguid varchar(40),
    formname varchar(200),
    printonly char(1) DEFAULT 'N',
    certuseyn char(1) DEFAULT 'N',
    multiprintyn char(1) DEFAULT 'N',
    PRIMARY KEY (instcd, formcd)
);

-- consents written for a visit
CREATE TABLE consentmst (
    consentmstrid serial PRIMARY KEY,
    instcd varchar(10),
    pid varchar(20),
    orddd varchar(8),
    cretno int,
    ordtype varchar(2),
    orddeptcd varchar(10),
    formcd varchar(20),
    ocrtag varchar(30),
    consentstate varchar(20),
    orderno int,
    ordercd varchar(20),
    createuserid varchar(20),
    createusername varchar(50),
    createdatetime timestamp DEFAULT now()
);

CREATE SEQUENCE ocrtag_seq;

-- image file names handed out by setFileName/getFileName
CREATE TABLE filenamehist (
    seq serial PRIMARY KEY,
    instcd varchar(10),
    pid varchar(20),
    ordtype varchar(2),
    orddd varchar(8),
    dschdd varchar(8),
    cretno varchar(10),
    filesize varchar(20),
    formcd varchar(20),
    pageno varchar(10),
    ocrtag varchar(30),
    userid varchar(20),
    orddeptcd varchar(10),
    createdatetime timestamp DEFAULT now()
);

-- settings per institution: PENOPTION, ZOOMRATE, SESSIONTIME, PRINTMSG (cdkey: ordtype),
-- HARDCD (cdkey: reader number, cdval: target code)
CREATE TABLE basedata (
    instcd varchar(10),
    cdtype varchar(20),
    cdkey varchar(20) DEFAULT '',
    cdval varchar(2000),
    PRIMARY KEY (instcd, cdtype, cdkey)
);
