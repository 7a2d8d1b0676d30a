/*
 * Tests InitInfo.Req_InitInfo against the database at a given address. On success it fills the
 * object's fields with the crane's name and ports, its interlock zones and cars, and the server's
 * date and time. Array slots past the sample's entries stay null. A failed connection answers
 * false and keeps the values that an earlier read loaded.
 */
using Xunit;

namespace CLTS.Tests
{
    // Needs the plant database of .ci/run: db/CLTS.sql and stubs/plant.sql loaded into clts on 127.0.0.1.
    public class InitInfoTests
    {
        [Fact]
        public void ReadsTheSampleCraneItsZonesCarsAndServerClock()
        {
            InitInfo init = new InitInfo();
            Assert.True(init.Req_InitInfo("127.0.0.1"));
            Assert.Equal("DACR01", init.CR_NAME);
            Assert.Equal("DACR01", init.EQP_CD);
            Assert.Equal("9001", init.L2_PORT);
            Assert.Equal("9013", init.GW_DZ1_PORT);
            Assert.Equal("9031", init.GW_PLC_CD_PORT);
            Assert.Equal(3, init.ILNum);
            // Three interlock zones fill slots 0 to 2, and slot 3 stays null.
            Assert.Equal(new[] { "DAPU02", "DAPU01", "ABSB01", null }, new[] { init.IL_EQP_CD[0], init.IL_EQP_CD[1], init.IL_EQP_CD[2], init.IL_EQP_CD[3] });
            Assert.Equal("34000", init.CROSS_CRD_START[1]);
            Assert.Equal("R", init.IL_SIDE[1]);
            Assert.Equal(3, init.ILCarNum);
            Assert.Equal("DATR03", init.TR_EQP_CD[2]);
            Assert.Null(init.TR_EQP_CD[3]);
            // Date and time arrive as digit strings, eight for the date and six for the time.
            Assert.Matches("^[0-9]{8}$", init.strDate);
            Assert.Matches("^[0-9]{6}$", init.strTime);
        }

        [Fact]
        public void NoDatabaseAtTheAddressAnswersFalseAndKeepsTheSetup()
        {
            InitInfo init = new InitInfo();
            Assert.True(init.Req_InitInfo("127.0.0.1"));
            // PostgreSQL listens on localhost only, so nothing answers on 127.0.0.2:5432.
            Assert.False(init.Req_InitInfo("127.0.0.2"));
            Assert.Equal(3, init.ILNum);
            Assert.Equal("DAPU02", init.IL_EQP_CD[0]);
        }
    }
}
