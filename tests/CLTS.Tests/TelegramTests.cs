/*
 * Tests the fixed-width ASCII telegrams both ways. For received telegrams, a header is built with
 * LinkTests.Header, the text is copied byte for byte into its receive structure, and the matching
 * Edit class decodes it. For sent telegrams, each builder's TcEdit output must equal that header,
 * carrying the body length, followed by the padded body. P assembles bodies from value and width
 * pairs. Fill checks that the byte count equals the structure's marshalled size before copying.
 * Head and Check fill and compare the common header fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace CLTS.Tests
{
    public class TelegramTests
    {
        // Fields given as value, width pairs, each padded to its width.
        static string P(params object[] vw)
        {
            string s = "";
            for (int i = 0; i < vw.Length; i += 2)
            {
                // Arguments alternate string value and int width, so a pair given in the wrong
                // order fails at these casts.
                string v = (string)vw[i];
                int w = (int)vw[i + 1];
                // A value longer than its field fails the test and reports the value, so one field
                // can never spill into the next.
                Assert.True(v.Length <= w, v);
                s += v.PadRight(w);
            }
            return s;
        }

        // Pins the telegram bytes and copies them into the receiver, as TcpRecv does.
        static T Fill<T>(string telegram) where T : new()
        {
            byte[] b = Encoding.ASCII.GetBytes(telegram);
            // A telegram whose length differs from the structure's marshalled size fails here,
            // before any bytes are copied, which catches layout drift in either the test data or
            // the structure.
            Assert.Equal(b.Length, Marshal.SizeOf(typeof(T)));
            T tc = new T();
            // Pinning keeps the array from being moved while its address is read; the finally
            // block frees the handle even when marshalling throws.
            GCHandle h = GCHandle.Alloc(b, GCHandleType.Pinned);
            try
            {
                Marshal.PtrToStructure(h.AddrOfPinnedObject(), tc);
            }
            finally
            {
                h.Free();
            }
            return tc;
        }

        [Fact]
        public void JobOrderDecodesScaledNumbersAndTexts()
        {
            string body = P("DACR01", 6, "1", 1, "SCH00001", 8, "SLAB PILE", 20, "IND000000000000001", 18,
                "02", 2, "0025000", 7, "0012500", 7, "01505", 5, "0012000", 7, "  ", 2);
            body += P("DAYD01", 6, "01", 2, "0120000", 7, "00100", 5, "00200", 5, "03000", 5, "00300", 5,
                "00400", 5, "02000", 5, "00050", 5, "", 5);
            body += P("DAPU01", 6, "03", 2, "0250000", 7, "00110", 5, "00210", 5, "04000", 5, "00310", 5,
                "00410", 5, "01500", 5, "00060", 5, "00070", 5);
            body += P("TR0001", 6, "STOP01", 6, "L", 1, "CAR0000001", 10, "TRN001", 6, "05", 2, "03", 2);
            for (int i = 1; i <= 10; i++)
            {
                body += P("SLAB" + i.ToString("000000"), 10, (1000 + i).ToString("00000"), 5,
                    (3200 * i).ToString("000000"), 6, (12340 + i).ToString("00000"), 5, (9000 + i).ToString("0000000"), 7);
            }
            body += P("SCH00002", 8, "NEXT PILE", 20, "DAYD02", 6, "02", 2, "DAPU02", 6, "04", 2, "", 10,
                "04", 2, "0030000", 7, "0020000", 7, "01800", 5, "0011000", 7);
            // The sections add up as 83 + 55 + 55 + 33 + 10 × 33 + 82 = 638, and the header
            // carries this same count.
            Assert.Equal(638, body.Length);

            TcRcvJisi tc = Fill<TcRcvJisi>(LinkTests.Header("YPSCS01", body.Length) + body);
            EditRcvJisi jisi = new EditRcvJisi();
            // The receiver is cleared before each decode, the same order the builders use at the
            // end of this file.
            jisi.TcClear();
            jisi.TcEdit(tc);

            Assert.Equal("YPSCS01", jisi.strHeader);
            Assert.Equal("I", jisi.strSystem);
            Assert.Equal(638, jisi.intLen);
            Assert.Equal("DACR01", jisi.strEQP_CD);
            Assert.Equal("1", jisi.strOP_TP);
            // Text fields are not trimmed: the 20-character name keeps its trailing blanks.
            Assert.Equal("SLAB PILE           ", jisi.strSCHE_NAME);
            Assert.Equal(2, jisi.intCR_INDI_T_SHT);
            Assert.Equal(25000, jisi.intCR_INDI_T_WGT);
            // Scaled numbers are divided while decoding: the thickness "0012500" gives 12.5 and
            // the width "01505" gives 150.5.
            Assert.Equal(12.5, jisi.dblCR_INDI_T_THK, 6);
            Assert.Equal(150.5, jisi.dblCR_MAX_WTH, 6);
            // The two blank characters at the end of the first section decode to 0, as do the five
            // blanks at the end of the load section.
            Assert.Equal(0, jisi.intSCH_RMD_CNT);
            Assert.Equal("DAYD01", jisi.strUP_LOAD_LOC);
            Assert.Equal(120000, jisi.intUP_CVRING_ALW);
            Assert.Equal(3000, jisi.intUP_CSW_ALW);
            Assert.Equal(2000, jisi.intUP_HEIT);
            // The field "00050" is not asserted; the asserted minimum of 0 comes from the blank
            // field that ends this section.
            Assert.Equal(0, jisi.intUP_HEIT_ALW_MIN);
            Assert.Equal("DAPU01", jisi.strDOWN_LOAD_LOC);
            Assert.Equal("03", jisi.strDOWN_DAN);
            Assert.Equal(250000, jisi.intDOWN_CVRING_ALW);
            Assert.Equal(70, jisi.intDOWN_HEIT_ALW_MIN);
            Assert.Equal("CAR0000001", jisi.strCAR_NO);
            Assert.Equal(3, jisi.intCAR_REM_SHT);
            Assert.Equal("SLAB000001", jisi.strMATL_NO[0]);
            // For slab i the thickness text is 3200 × i, so i = 1 gives "003200", or 3.2, and i =
            // 10 gives 32000, or 32.0; the width 12350 + 10 likewise becomes 1235.0.
            Assert.Equal(3.2, jisi.dblMAT_THK[0], 6);
            Assert.Equal("SLAB000010", jisi.strMATL_NO[9]);
            Assert.Equal(1010, jisi.intMAT_WGT[9]);
            Assert.Equal(32.0, jisi.dblMAT_THK[9], 6);
            Assert.Equal(1235.0, jisi.dblMAT_WTH[9], 6);
            Assert.Equal(9010, jisi.intMAT_LEN[9]);
            Assert.Equal("DAPU02", jisi.strNEXT_DOWN_LOAD_LOC);
            Assert.Equal(4, jisi.intNEXT_INDI_T_SHT);
            Assert.Equal(20.0, jisi.dblNEXT_INDI_T_THK, 6);
            Assert.Equal(180.0, jisi.dblNEXT_MAX_WTH, 6);
            Assert.Equal(11000, jisi.intNEXT_MAX_LEN);
        }

        [Fact]
        public void OtherReceiversDecodeTheirTelegrams()
        {
            EditRcvInit init = new EditRcvInit();
            init.TcEdit(Fill<TcRcvInit>(LinkTests.Header("YPSCS02", 6) + "DACR01"));
            Assert.Equal("DACR01", init.strEQP_CD);

            EditRcvInfo info = new EditRcvInfo();
            info.TcEdit(Fill<TcRcvInfo>(LinkTests.Header("YPSCS03", 11) + "DACR01F9999"));
            Assert.Equal("F", info.strRESULT_CLS);
            Assert.Equal("9999", info.strRESULT_CD);

            // The piler answer has the layout TcSndStatRcv writes; IL_SIDE lands in IL_STATUS.
            TcSndStatRcv snd = new TcSndStatRcv { strHeader = "YPSCS04", strRiseDate = "2026/12/13", strRiseTime = "10:00:00",
                strSystem = "I", strEQP_CD = "DACR01", strIL_EQP_CD = "DAPL01", strLOCK_CODE = "L", strIL_SIDE = "Y" };
            EditRcvStat stat = new EditRcvStat();
            stat.TcEdit(Fill<TcRcvStat>(snd.TcEdit()));
            Assert.Equal(new[] { "DAPL01", "L", "Y" }, new[] { stat.strIL_EQP_CD, stat.strLOCK_CODE, stat.strIL_STATUS });

            EditRcvStatDe statDe = new EditRcvStatDe();
            statDe.TcEdit(Fill<TcRcvStatDe>(LinkTests.Header("YPSCS05", 14) + "DACR01DADP01RN"));
            Assert.Equal(new[] { "DADP01", "R", "N" }, new[] { statDe.strIL_EQP_CD, statDe.strLOCK_CODE, statDe.strIL_STATUS });

            EditRcvOther other = new EditRcvOther();
            // 44 = 6 for the equipment code, plus two 19-character entries (6 + 1 + 6 + 6); the
            // second entry is all blanks.
            other.TcEdit(Fill<TcRcvOther>(LinkTests.Header("YPSCS06", 44) + "DACR01" + "DACR023DAYD01DAPU01" + P("", 19)));
            // Blank entries keep their spaces rather than decoding to empty strings or null.
            Assert.Equal(new[] { "DACR02", "      " }, other.strWORK_EQP_CD);
            Assert.Equal(new[] { "3", " " }, other.strOP_TP);
            Assert.Equal("DAYD01", other.strUP_LOAD_LOC[0]);
            Assert.Equal("DAPU01", other.strDOWN_LOAD_LOC[0]);

            EditRcvPlc plc = new EditRcvPlc();
            // This telegram has no LinkTests header; it is fed raw, and every decoded field stays
            // as four-character text instead of being turned into a number.
            plc.TcEdit(Fill<TcRcvPlc>("D00000FF03FF00" + "0030" + "0000" + "0000" + "0001" + "0001" + "0001" + "0002"
                + "00FF" + "00FE" + "0000000000000000"));
            // SubHeader is the first four characters. The fields from CompleteCode onward take the
            // four-character groups that follow "0030", in order.
            Assert.Equal(new[] { "D000", "0000", "0000", "0001", "0001", "0001", "0002", "00FF", "00FE" },
                new[] { plc.SubHeader, plc.CompleteCode, plc.sb_state, plc.sb_updown, plc.tong_key, plc.motor_state,
                    plc.op_mode, plc.sb_tergetHit, plc.sb_hit });
        }

        static void Head(TcSndHead t, string id)
        {
            t.strHeader = id;
            t.strRiseDate = "2026/12/13";
            t.strRiseTime = "10:00:00";
            t.strSystem = "I";
        }

        static void Check(string id, string body, string telegram)
        {
            Assert.Equal(LinkTests.Header(id, body.Length) + body, telegram);
        }

        [Fact]
        public void BuildersWriteTheirLayoutWithTheBodyLength()
        {
            TcSndPickUp pick = new TcSndPickUp { EQP_CD = "DACR01", HNDL_MODE = "1", OP_TP = "2", SCHE_CD = "SCH1",
                CR_OP_INDI_ID = "IND000000000000001", UP_LOAD_LOC = "DAYD01", UP_DAN = "01", UP_CVRING_ALW = "120000",
                UP_CSW_ALW = "3000", UP_HEIT = "00123", OHC_CR_INDI_DT = "20261213095900", OHC_INDI_CVRING_ALW = "119000",
                OHC_INDI_CSW_ALW = "2990", OHC_UP_LOC_MOVE_ST_DT = "20261213095901", OHC_UP_LOC_MOVE_ED_DT = "20261213095902",
                OHC_UP_OP_DT = "20261213095903" };
            Head(pick, "YPSCR01");
            // Texts are padded on the right with blanks ("SCH1" becomes "SCH1    "), while numeric
            // fields are padded on the left with zeros ("120000" becomes "0120000" and "3000"
            // becomes "03000").
            Check("YPSCR01", "DACR0112SCH1    IND000000000000001DAYD0101012000003000001232026121309590001190000299020261213095901"
                + "2026121309590220261213095903", pick.TcEdit());

            TcSndPut put = new TcSndPut { EQP_CD = "DACR01", HNDL_MODE = "2", OP_TP = "4", SCHE_CD = "SCH00001",
                CR_OP_INDI_ID = "IND1", DOWN_LOAD_LOC = "DAPU", DOWN_DAN = "3", DOWN_CVRING_ALW = "250000",
                DOWN_CSW_ALW = "4000", DOWN_HEIT = "1500", OHC_DOWN_LOC_MOVE_ST_DT = "20261213100001",
                OHC_DOWN_LOC_MOVE_ED_DT = "20261213100002", OHC_DOWN_OP_DT = "20261213100003" };
            Head(put, "YPSCR02");
            // DOWN_DAN is padded as text, so "3" becomes "3 ", while DOWN_HEIT "1500" is
            // zero-filled to "01500".
            Check("YPSCR02", "DACR0124SCH00001IND1              DAPU  3 0250000040000150020261213100001"
                + "2026121310000220261213100003", put.TcEdit());

            TcSndJisi request = new TcSndJisi { EQP_CD = "DACR01", HNDL_MODE = "1", OP_TP = "W", SCHE_CD = "",
                CR_OP_INDI_ID = "", CUR_CROSS_CRD = "5000", CUR_FORWARD_CRD = "700" };
            Head(request, "YPSCR03");
            // Empty texts still take their full width: 26 blanks for SCHE_CD (8) and CR_OP_INDI_ID
            // (18). Both coordinates use six digits here.
            Check("YPSCR03", "DACR011W" + P("", 26) + "000500000700", request.TcEdit());

            TcSndFault fault = new TcSndFault { EQP_CD = "DACR01", PROB_STATUS = "R", YD_EQP_PAUSE_CODE = "0000",
                YD_EQP_TRBL_RCVR_DT = "20261213100000" };
            Head(fault, "YPSCR04");
            Check("YPSCR04", "DACR01R000020261213100000", fault.TcEdit());

            TcSndMode mode = new TcSndMode { EQP_CD = "DACR01", HNDL_MODE = "2" };
            Head(mode, "YPSCR06");
            Check("YPSCR06", "DACR012", mode.TcEdit());

            TcSndCranePosi crposi = new TcSndCranePosi { EQP_CD = "DACR01", CUR_CROSS_CRD = "123456", CUR_FORWARD_CRD = "98" };
            Head(crposi, "YPSCR07");
            // This layout uses widths of 7 and 5 for the same coordinates, so "123456" becomes
            // "0123456" and "98" becomes "00098".
            Check("YPSCR07", "DACR01012345600098", crposi.TcEdit());

            TcSndOnOff onoff = new TcSndOnOff { EQP_CD = "DACR01", IL_EQP_CD = "DAPL01", LOCK_CODE = "L" };
            Head(onoff, "YPSCR08");
            Check("YPSCR08", "DACR01DAPL01L", onoff.TcEdit());

            TcSndTcStop tcstop = new TcSndTcStop { EQP_CD = "DACR01", TR_EQP_CD = "BGY1" };
            Head(tcstop, "YPSCR09");
            Check("YPSCR09", "DACR01BGY1  ", tcstop.TcEdit());

            // The screen clears a builder before it fills it again: nothing of the last one stays.
            tcstop.TcClear();
            // After clearing, the only non-blank characters are the four-digit body length "0012"
            // placed after 26 blank characters; the length comes from the layout, not from the
            // cleared values.
            Assert.Equal(P("", 26) + "0012" + P("", 52), tcstop.TcEdit());
        }
    }
}
