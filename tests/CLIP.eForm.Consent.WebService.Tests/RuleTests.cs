/*
 * Calls the hospital service's web methods through helpers imported statically from
 * HospitalSvcTests and Service, and checks the rules behind them: which list a flag selects, when
 * a method answers nil or an empty string, and what a repeated call returns. Each test seeds its
 * own rows under its own institution code (T20 to T24), so the rows of one test never match
 * another test's queries on the same database. The Service collection keeps xUnit from running
 * these tests in parallel with the others in that collection.
 */
using System.Xml.Linq;
using Xunit;
using static CLIP.eForm.Consent.WebService.Tests.HospitalSvcTests;
using static CLIP.eForm.Consent.WebService.Tests.Service;

namespace CLIP.eForm.Consent.WebService.Tests
{
    /// <summary>The rules the web methods rest on: branches, checks and the no-row answers.</summary>
    [Collection("Service")]
    public class RuleTests
    {
        /// <summary>
        /// Three patients are seeded, each with one visit of type I, O or E, and T20P1 also gets an
        /// operation reservation. The select flag is matched without regard to case, as "i" and
        /// "sr" show, and an unknown flag such as X answers nil.
        /// </summary>
        [Fact]
        public void GetPatientList_SelectFlagPicksTheListAndSrMapsPatientState()
        {
            Patient("T20P1", "입원환자");
            Patient("T20P2", "외래환자");
            Patient("T20P3", "응급환자");
            Visit("T20", "T20P1", "20240101", 1, "I", "T20DR");
            Visit("T20", "T20P2", "20240102", 2, "O", "T20DR");
            Visit("T20", "T20P3", "20240102", 3, "E", "T20DR");
            // This reservation is what puts T20P1 on the OP list, and OP20 comes back as that
            // row's oprsRvNo.
            Insert("oprsrv", new { instcd = "T20", oprsrvno = "OP20", pid = "T20P1", cretno = 1, opdd = "20240102", opdeptcd = "IM", opdrid = "T20DR", oproomnm = "3번방" });

            Assert.Equal(new[] { "T20P1" }, Values(PatientList("T20", "i", ""), "pid"));
            Assert.Equal(new[] { "T20P2" }, Values(PatientList("T20", "O", ""), "pid"));
            Assert.Equal(new[] { "T20P3" }, Values(PatientList("T20", "E", ""), "pid"));
            XElement operations = PatientList("T20", "OP", "");
            Assert.Equal(new[] { "T20P1" }, Values(operations, "pid"));
            Assert.Equal("OP20", Value(operations, "oprsRvNo"));
            Assert.True(IsNil(PatientList("T20", "X", "")));

            // With SR, the third argument chooses by patient state: A gives the inpatient, 0 the
            // outpatient, 1 the emergency patient, and 9 matches nobody.
            Assert.Equal(new[] { "T20P1" }, Values(PatientList("T20", "SR", "A"), "pid"));
            Assert.Equal(new[] { "T20P2" }, Values(PatientList("T20", "sr", "0"), "pid"));
            Assert.Equal(new[] { "T20P3" }, Values(PatientList("T20", "SR", "1"), "pid"));
            Assert.True(IsNil(PatientList("T20", "SR", "9")));
        }

        [Fact]
        public void GetOcrTag_AnswersEmptyWhenTheNextTagIsAlreadyUsed()
        {
            // Reads the sequence's last value without drawing from it and builds the tag that
            // GetOcrTag will hand out next: the institution code followed by the next value padded
            // to nine digits, so a last value of 41 gives T21000000042.
            string next = (string)Exec("SELECT 'T21' || lpad((last_value + 1)::text, 9, '0') FROM ocrtag_seq");
            // A consent row already holds that tag, so the first call answers an empty string. The
            // second call is on the next value, which is free, so it answers a tag.
            Insert("consentmst", new { instcd = "T21", pid = "T21P", formcd = "F21", ocrtag = next });
            Assert.Equal("", Value(Soap("GetOcrTag", "instCd", "T21"), "responseData"));
            Assert.NotEqual("", Value(Soap("GetOcrTag", "instCd", "T21"), "responseData"));
        }

        [Fact]
        public void DoLogin_RefusesAnUnknownUserAndAWrongPasswordUnlessCertified()
        {
            // The stored password is "secret". Each refused login below answers nil, both for an
            // unknown user and for a wrong password when certSucc is "false" or empty. With
            // certSucc "true" the wrong password is accepted, and the answer carries the
            // institution name from the inst row.
            Insert("users", new { userid = "T22DR", instcd = "T22", usernm = "로그인", pwd = "secret" });
            Insert("inst", new { instcd = "T22", instnm = "분원" });
            Insert("userdept", new { userid = "T22DR", syscd = "HIS032", instcd = "T22", deptcd = "IM", fromdd = "20200101", sortno = 1 });
            Assert.True(IsNil(Post("doLogin", "userid", "T22NOBODY", "pwd", "secret", "dutinstcd", "T22", "certSucc", "false")));
            Assert.True(IsNil(Post("doLogin", "userid", "T22DR", "pwd", "wrong", "dutinstcd", "T22", "certSucc", "false")));
            Assert.True(IsNil(Post("doLogin", "userid", "T22DR", "pwd", "wrong", "dutinstcd", "T22", "certSucc", "")));
            Assert.Equal("분원", Value(Post("doLogin", "userid", "T22DR", "pwd", "wrong", "dutinstcd", "T22", "certSucc", "true"), "dutplceInstNm"));
        }

        [Fact]
        public void AFavouriteAddedThenDeletedLeavesTheSet()
        {
            Insert("form", new { instcd = "T23", formcd = "F23", formguid = "g23", formname = "검사동의서" });
            // Deleting answers the count of rows removed: 1 for the favourite just added, then 0
            // once nothing is left. The set list in between has no form names.
            Soap("SetUserFormSetList", "userId", "T23DR", "formCd", "F23", "instCd", "T23");
            Assert.Equal("1", Value(Soap("DelUserFormSetList", "userId", "T23DR", "formCd", "F23", "instCd", "T23"), "responseData"));
            Assert.Empty(Values(Soap("GetConsentSetList", "userId", "T23DR", "instCd", "T23"), "formName"));
            Assert.Equal("0", Value(Soap("DelUserFormSetList", "userId", "T23DR", "formCd", "F23", "instCd", "T23"), "responseData"));
        }

        [Fact]
        public void AnUnknownUserGetsEmptyUserInfoAndAnEmptySignImage()
        {
            // An unknown user gets empty strings for the user info fields and for the sign image,
            // not a nil answer.
            XElement user = Soap("GetUserInfo", "userId", "T24NOBODY", "instCd", "T24", "deptCd", "");
            Assert.Equal("", Value(user, "userName"));
            Assert.Equal("", Value(user, "ioFlag"));
            Assert.Equal("", Value(Soap("GetSignImage", "userId", "T24NOBODY", "instCd", "T24"), "SignImage"));
        }
    }
}
