/*
 * Checks the consent web service end to end: each test seeds rows with Insert, calls one or more
 * operations through Soap or Post with alternating parameter names and values, and reads fields of
 * the XML answer with Value or Values, while Exec runs SQL for direct checks. The Patient, Visit,
 * Doctor and Dept helpers write fixed values, and many assertions depend on them exactly, such as
 * the doctor name 김의사, room 701 and department 내과. Each test uses its own institution code, T02 to
 * T14, so a new test needs a code of its own.
 */
using System.Xml.Linq;
using Xunit;
using static CLIP.eForm.Consent.WebService.Tests.Service;

namespace CLIP.eForm.Consent.WebService.Tests
{
    /// <summary>One test per job of the web service, each on rows of its own institution.</summary>
    [Collection("Service")]
    public class HospitalSvcTests
    {
        /// <summary>
        /// The resident number and mobile number set here are what GetPatientInfo and
        /// GetSrchPatInfo assert, so changing them breaks those tests.
        /// </summary>
        public static void Patient(string pid, string name)
        {
            Insert("patient", new { pid, hngnm = name, rrgstno1 = "800101", rrgstno2 = "1234567", birthdd = "19800101", telno = "02-100", mpphontel = "010-100", addr = "서울" });
        }

        /// <summary>
        /// A room of 701 is set only when a ward is given; the department is always IM, which
        /// matches the Dept and Doctor rows.
        /// </summary>
        public static void Visit(string instcd, string pid, string orddd, int cretno, string ordtype, string dr, string wardcd = null, string dschdd = null)
        {
            Insert("visit", new { instcd, pid, orddd, cretno, ordtype, orddeptcd = "IM", orddrid = dr, wardcd, roomcd = wardcd == null ? null : "701", dschdd, insukind = "건강보험" });
        }

        /// <summary>
        /// The password "pw" is what doLogin sends, and fromdd is when the doctor's department
        /// assignment starts, so a later date keeps the doctor off a list searched for an earlier
        /// day.
        /// </summary>
        static void Doctor(string instcd, string userid, string fromdd = "20200101")
        {
            Insert("users", new { userid, instcd, usernm = "김의사", pwd = "pw", deptcd = "IM", jobkindcd = "D", jobkindnm = "의사", telno = "1234", ioflag = "I", drkind = "S" });
            Insert("userdept", new { userid, syscd = "HIS032", instcd, deptcd = "IM", fromdd, sortno = 1, indexpage = "main" });
        }

        /// <summary>
        /// Adds the institution name 본원, an IM department with order types OIE, and a ward W71 with
        /// wardyn Y and no order types; the list tests rely on this split.
        /// </summary>
        static void Dept(string instcd)
        {
            Insert("inst", new { instcd, instnm = "본원" });
            Insert("dept", new { instcd, deptcd = "IM", deptnm = "내과", deptengabbr = "IM", ordtypes = "OIE", wardyn = "N" });
            Insert("dept", new { instcd, deptcd = "W71", deptnm = "71병동", deptengabbr = "W71", ordtypes = "", wardyn = "Y" });
        }

        [Fact]
        public void HealthChecksAnswer()
        {
            Assert.Equal("true", Soap("CheckWebService").Value);
            // This check answers with a text rather than true, so only its fixed start is
            // compared.
            Assert.StartsWith("result is: ", Soap("checkCendbService").Value);
            Assert.Equal("true", Soap("CheckDatabaseConnection").Value);
        }

        [Fact]
        public void GetUserInfo_ReadsTheUserAndDepartment()
        {
            Dept("T02");
            Doctor("T02", "T02DR");
            // An empty deptCd still gives 내과, which comes from the doctor's IM department row.
            XElement user = Soap("GetUserInfo", "userId", "T02DR", "instCd", "T02", "deptCd", "");
            Assert.Equal("김의사", Value(user, "userName"));
            Assert.Equal("내과", Value(user, "userDeptName"));
            Assert.Equal("I", Value(user, "ioFlag"));
        }

        [Fact]
        public void GetTrmtDateList_ListsVisitsNewestFirst()
        {
            Patient("T03P", "박환자");
            Visit("T03", "T03P", "20240101", 1, "I", "T03DR");
            Visit("T03", "T03P", "20240105", 2, "O", "T03DR");
            XElement dates = Soap("GetTrmtDateList", "patientNo", "T03P", "searchClnDate", "", "searchType", "", "orddeptcd", "", "dutinstcd", "T03", "ordType", "");
            // Dates come back with hyphens and newest first, e.g. 20240105 becomes "2024-01-05"
            // and precedes 2024-01-01.
            Assert.Equal(new[] { "2024-01-05", "2024-01-01" }, Values(dates, "ClnFormatDate"));
            // The outpatient visit (O) reads 외래 and the inpatient one (I) reads 입원, in the same
            // newest-first order.
            Assert.Equal(new[] { "외래", "입원" }, Values(dates, "VisitTypeName"));
            Assert.Equal(new[] { "2", "1" }, Values(dates, "CretNo"));
        }

        public static XElement PatientList(string instCd, string selectFlag, string patientState, string srchDd = "20240102", string myPatient = "N", string userId = "")
        {
            // Every filter except the ones passed in is sent empty, and srchYN is always N.
            return Soap("GetPatientList", "srchDd", srchDd, "ordDeptCd", "", "doctorId", "", "pid", "", "patientState", patientState, "instCd", instCd,
                "wardCd", "", "userId", userId, "myPatient", myPatient, "jobKindCd", "", "drKind", "", "selectFlag", selectFlag, "srchYN", "N");
        }

        [Fact]
        public void GetPatientList_ListsMyInpatients()
        {
            Dept("T04");
            Doctor("T04", "T04DR");
            Patient("T04P1", "이입원");
            Patient("T04P2", "최입원");
            Visit("T04", "T04P1", "20240101", 1, "I", "T04DR", "W71");
            // This patient's doctor is T04OTHER, so asking for T04DR's own patients with myPatient
            // Y must leave only T04P1.
            Visit("T04", "T04P2", "20240101", 2, "I", "T04OTHER", "W71");
            XElement list = PatientList("T04", "I", "", myPatient: "Y", userId: "T04DR");
            Assert.Equal(new[] { "T04P1" }, Values(list, "pid"));
            Assert.Equal("김의사", Value(list, "doctorNm"));
            Assert.Equal("701", Value(list, "roomCd"));
        }

        [Fact]
        public void DeptWardAndDoctorLists()
        {
            Dept("T05");
            Doctor("T05", "T05DR");
            // Assigned from 20250101, after the search day 20240102, so GetDoctorList must not
            // return this doctor.
            Doctor("T05", "T05NEW", "20250101");
            // Only 내과 is expected for outpatients; the ward row, whose order types are empty, is
            // not listed.
            Assert.Equal(new[] { "내과" }, Values(Soap("GetDeptList", "ordType", "O", "instCd", "T05"), "deptNm"));
            Assert.Equal(new[] { "W71" }, Values(Soap("GetWardList", "instCd", "T05"), "deptCd"));
            Assert.Equal(new[] { "T05DR" }, Values(Soap("GetDoctorList", "srchDd", "20240102", "ordDeptCd", "IM", "instCd", "T05"), "doctorId"));
        }

        [Fact]
        public void GetSrchPatInfo_FindsByNameWithLastVisit()
        {
            Patient("T06P", "T06홍길동");
            Visit("T06", "T06P", "20240105", 1, "O", "T06DR");
            // The name prefix T06홍 is unique to this test's patient, so no other test's patient
            // can match.
            XElement found = Soap("GetSrchPatInfo", "srchcond", "", "pid", "", "hngnm", "T06홍", "rrgstno1", "", "rrgstno2", "", "dutinstcd", "T06");
            Assert.Equal("T06P", Value(found, "pid"));
            // The last visit date comes from the single visit inserted above.
            Assert.Equal("20240105", Value(found, "lastorddd"));
            Assert.Equal("010-100", Value(found, "mpphontel"));
        }

        [Fact]
        public void GetPatientInfo_ReadsTheVisitWithDiagnosisAndOperation()
        {
            Dept("T07");
            Doctor("T07", "T07DR");
            Patient("T07P", "정환자");
            Visit("T07", "T07P", "20240101", 1, "I", "T07DR", "W71");
            Insert("diag", new { instcd = "T07", pid = "T07P", orddd = "20240101", cretno = 1, seq = 1, dxcd = "J18", dxnm = "폐렴", mainyn = "Y" });
            Insert("oprsrv", new { instcd = "T07", oprsrvno = "OP7", pid = "T07P", cretno = 1, opdd = "20240102", opdeptcd = "IM", opdrid = "T07DR", opnm = "충수절제술" });
            // opRsrvNo OP7 names the operation reservation inserted above, whose name is asserted
            // below.
            XElement info = Soap("GetPatientInfo", "pid", "T07P", "inDd", "20240101", "ordType", "OP", "ordDeptCd", "", "cretNo", "1", "instCd", "T07", "opRsrvNo", "OP7");
            Assert.Equal("정환자", Value(info, "patientName"));
            // The resident number is masked after the first digit of its second part: 800101 and
            // 1234567 give "800101-1******".
            Assert.Equal("800101-1******", Value(info, "juminNo"));
            // The ward name comes from the W71 department row that Dept inserts.
            Assert.Equal("71병동", Value(info, "ward"));
            Assert.Equal("폐렴", Value(info, "dxNm"));
            Assert.Equal("충수절제술", Value(info, "opNm"));
        }

        [Fact]
        public void AFavouriteAddedToCenDbIsInTheConsentSet()
        {
            Insert("form", new { instcd = "T08", formcd = "F8", formguid = "g8", formname = "수술동의서", printonly = "Y" });
            // The answer's responseData holds a number for the new favourite, which must be
            // positive.
            string seq = Value(Soap("SetUserFormSetList", "userId", "T08DR", "formCd", "F8", "instCd", "T08"), "responseData");
            Assert.True(int.Parse(seq) > 0);
            XElement set = Soap("GetConsentSetList", "userId", "T08DR", "instCd", "T08");
            Assert.Equal(new[] { "수술동의서" }, Values(set, "formName"));
        }

        [Fact]
        public void GetOcrTag_HandsOutANewTagAndCheckOcrDupCountsUsedOnes()
        {
            string tag = Value(Soap("GetOcrTag", "instCd", "T09"), "responseData");
            // A tag is the institution code followed by nine digits, e.g. T09 and then 9 digits.
            Assert.Matches("^T09[0-9]{9}$", tag);
            // The new tag is not yet used by any consent, so the count is 0; after the consentmst
            // row below it is 1.
            Assert.Equal("0", Soap("checkOcrDup", "instCd", "T09", "ocrtag", tag).Value);
            Insert("consentmst", new { instcd = "T09", pid = "T09P", formcd = "F9", ocrtag = tag });
            Assert.Equal("1", Soap("checkOcrDup", "instCd", "T09", "ocrtag", tag).Value);
        }

        [Fact]
        public void GetSignImage_ReturnsTheUsersImage()
        {
            Insert("users", new { userid = "T10DR", instcd = "T10", usernm = "서명의사", signimg = new byte[] { 1, 2, 3 } });
            // The stored bytes 1, 2, 3 encode in Base64 as "AQID"; the user id is sent in lower
            // case, and the test expects it to still find T10DR.
            Assert.Equal("AQID", Value(Soap("GetSignImage", "userId", "t10dr", "instCd", "T10"), "SignImage"));
        }

        [Fact]
        public void GetDiagNameList_PutsTheMainDiagnosisFirst()
        {
            Insert("diag", new { instcd = "T11", pid = "T11P", orddd = "20240101", cretno = 1, seq = 1, dxcd = "I10", dxnm = "고혈압", mainyn = "N" });
            Insert("diag", new { instcd = "T11", pid = "T11P", orddd = "20240101", cretno = 1, seq = 2, dxcd = "J18", dxnm = "폐렴", mainyn = "Y" });
            // The main diagnosis (mainyn Y) comes first even though its seq 2 is higher than the
            // other's 1.
            Assert.Equal(new[] { "폐렴", "고혈압" }, Values(Soap("GetDiagNameList", "pid", "T11P", "orddd", "20240101", "dutinstcd", "T11"), "string"));
        }

        [Fact]
        public void GetFileName_GivesANewNameEachTimeAndDelEformDataRemovesThem()
        {
            // Name and value pairs for GetFileName and delEformData, joined with the page pairs by
            // Concat.
            string[] key = { "pid", "T12P", "ordtype", "I", "orddd", "20240101", "dschdd", "", "cretno", "1", "formcd", "F12", "ocrtag", "T12000000001", "userid", "T12DR", "orddeptcd", "IM", "dutinstcd", "T12" };
            string[] page = { "filesize", "100", "pageno", "1" };
            string first = Soap("GetFileName", Concat(key, page)).Value;
            string second = Soap("GetFileName", Concat(key, page)).Value;
            // The name begins with the institution, patient, visit date, form code and 1, joined
            // by underscores.
            Assert.StartsWith("T12_T12P_20240101_F12_1_", first);
            Assert.NotEqual(first, second);
            Soap("delEformData", Concat(key, new[] { "username", "김의사", "consentmstrid", "1", "hostype", "H" }));
            // count(*) in PostgreSQL is bigint, so Exec's result is compared with a long;
            // delEformData must have removed both names issued above.
            Assert.Equal(0L, Exec("SELECT count(*) FROM filenamehist WHERE instcd = 'T12'"));
        }

        /// <summary>
        /// Returns a's items followed by b's, leaving both arrays unchanged.
        /// </summary>
        static string[] Concat(string[] a, string[] b)
        {
            string[] all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        [Fact]
        public void MobileLoginUserInfoSetupUnfinishedListAndSessionTime()
        {
            Dept("T13");
            Doctor("T13", "T13DR");
            Patient("T13P", "한환자");
            Visit("T13", "T13P", "20240110", 1, "I", "T13DR");
            Insert("form", new { instcd = "T13", formcd = "F13", formguid = "g13", formname = "마취동의서" });
            Insert("consentmst", new { instcd = "T13", pid = "T13P", orddd = "20240110", cretno = 1, ordtype = "I", formcd = "F13", ocrtag = "T13000000001", consentstate = "TEMP" });
            // The session time 30 stored here is what GetBaseData must return.
            Insert("basedata", new { instcd = "T13", cdtype = "SESSIONTIME", cdkey = "", cdval = "30" });

            // The mobile calls go through Post; the lower-case user id must still log in as T13DR.
            XElement depts = Post("doLogin", "userid", "t13dr", "pwd", "pw", "dutinstcd", "T13", "certSucc", "false");
            Assert.Equal("본원", Value(depts, "dutplceInstNm"));
            Assert.Equal("본원", Value(Post("GetMobileUserInfo", "userid", "T13DR", "dutplceinstcd", "T13", "dutplcecd", "IM"), "dutplceinstnm"));
            Assert.Equal("1", Value(Post("UpdateUserSetup", "userId", "T13DR", "status", "I", "instCd", "T13"), "responseData"));
            Assert.Equal("I", Exec("SELECT mobiletab FROM users WHERE instcd = 'T13'"));
            // The TEMP consent's visit date 20240110 falls within 20240101 to 20240131, so it is
            // listed.
            XElement unfinished = Post("GetUnfinishedListPerDoctor", "userid", "T13DR", "status", "TEMP", "fromdd", "20240101", "todd", "20240131", "dutinstcd", "T13");
            Assert.Equal(new[] { "마취동의서" }, Values(unfinished, "consentName"));
            Assert.Equal("30", Value(Post("GetBaseData", "instCd", "T13"), "responseData"));
        }

        [Fact]
        public void PrintChecksAndClientSettings()
        {
            // Only a visit is inserted, with no patient row, and checkPrintablePatient must still
            // answer 1.
            Visit("T14", "T14P", "20240101", 1, "O", "T14DR");
            Insert("form", new { instcd = "T14", formcd = "F14", formguid = "g14", formname = "동의서", printonly = "Y", multiprintyn = "Y" });
            Insert("basedata", new { instcd = "T14", cdtype = "PENOPTION", cdkey = "", cdval = "{\"width\":2}" });
            Insert("basedata", new { instcd = "T14", cdtype = "ZOOMRATE", cdkey = "", cdval = "1.5" });
            Insert("basedata", new { instcd = "T14", cdtype = "PRINTMSG", cdkey = "O", cdval = "외래 출력" });
            Insert("basedata", new { instcd = "T14", cdtype = "HARDCD", cdkey = "4", cdval = "L" });
            Assert.Equal("1", Soap("checkPrintablePatient", "instcd", "T14", "pid", "T14P", "orddd", "20240101", "cretno", "1").Value);
            Assert.Equal("{\"width\":2}", Soap("getPenOptions", "instcd", "T14").Value);
            Assert.Equal("1.5", Soap("getZoomRate", "instcd", "T14").Value);
            Assert.Equal("외래 출력", Soap("getPrintControlMsg", "instcd", "T14", "ordtype", "O").Value);
            Assert.Equal("Y", Soap("getPrintOnly", "instcd", "T14", "formcd", "F14").Value);
            // multiprintyn Y is answered as "1".
            Assert.Equal("1", Soap("getMultiprintable", "instcd", "T14", "formcd", "F14").Value);
            Assert.Equal("1", Soap("checkHardcd", "instcd", "T14", "hardcdno", "4", "trgtcd", "L").Value);
            // Only the stored pair 4 and L matches, so hard code 5 gives 0.
            Assert.Equal("0", Soap("checkHardcd", "instcd", "T14", "hardcdno", "5", "trgtcd", "L").Value);
        }
    }
}
