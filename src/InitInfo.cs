namespace CLTS
{
    using System;
    using System.Reflection;
    using Npgsql;

    /// <summary>
    /// 크레인 초기정보: this crane's row of the plant database (CR_INIT_INFO, found by the address
    /// the PC connects from), its interlock zones (CR_IL_INFO) and cars (CR_CAR_INFO) in SEQ order,
    /// and the server's date and time. Each column fills the public field of the same name; a
    /// string[] field takes one row per slot, up to ten, and unused slots stay null.
    /// </summary>
    public class InitInfo
    {
        private const string TASK = "INIT";
        private LogManage log = new LogManage();

        public string CR_NAME = "", EQP_CD, L2_IP, L2_PORT, GW_IP, GW_DX_PORT, GW_DY1_PORT, GW_DZ1_PORT,
            GW_DX_TYPE, GW_DY1_TYPE, GW_HEIGHT_PLC, GW_HEIGHT_PLC_IP, GW_HEIGHT_PLC_PORT, GW_HEIGHT_NUM,
            GW_PLC_CD_IP, GW_PLC_CD_PORT, ALARM_SOUND, PROB_STATUS, HNDL_MODE, CRN_CVRING_INDEC_TP,
            CRN_CSW_INDEC_TP, CVRING_REVISE, CSW_REVISE, HEIT_REVISE, CRN_OP_DIR, MAX_CROSS_CRD,
            MAX_FORWARD_CRD, IL_YN, EMER_STOP, strDate, strTime;

        public int ILNum;
        public int ILCarNum;

        public string[] IL_EQP_CD = new string[10], IL_STATUS = new string[10], IL_SIDE = new string[10],
            CROSS_CRD_START = new string[10], CROSS_CRD_END = new string[10], CROSS_CRD_OFFSET = new string[10],
            FORWARD_CRD_START = new string[10], FORWARD_CRD_END = new string[10], FORWARD_CRD_OFFSET = new string[10],
            TR_EQP_CD = new string[10];

        /// <summary>
        /// True when the crane's row was found. A failed connection or a missing row leaves the
        /// fields as they were, so the zones of an earlier start stay usable.
        /// </summary>
        public bool Req_InitInfo(string ip)
        {
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection("Host=" + ip + ";Database=clts;Username=clts;Password=clts"))
                {
                    conn.Open();
                    if (Fill(conn, "SELECT TO_CHAR(NOW(),'YYYYMMDD') AS strDate, TO_CHAR(NOW(),'HH24MISS') AS strTime, * "
                        + "FROM CR_INIT_INFO WHERE PC_IP = host(inet_client_addr())") == 0)
                    {
                        log.LogErrorWrite(TASK, "초기정보 없음 [" + ip + "] 이 PC의 크레인이 등록되지 않았습니다");
                        return false;
                    }

                    foreach (FieldInfo f in GetType().GetFields())
                    {
                        if (f.FieldType == typeof(string[]))
                            f.SetValue(this, new string[10]);
                    }
                    ILNum = Fill(conn, "SELECT * FROM CR_IL_INFO WHERE CR_NAME = @cr ORDER BY SEQ");
                    ILCarNum = Fill(conn, "SELECT * FROM CR_CAR_INFO WHERE CR_NAME = @cr ORDER BY SEQ");
                }
                return true;
            }
            catch (Exception e)
            {
                log.LogErrorWrite(TASK, "초기정보 조회 에러 [" + ip + "] Exception Message[" + e.Message + "]");
                return false;
            }
        }

        private int Fill(NpgsqlConnection conn, string sql)
        {
            int n = 0;
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("cr", CR_NAME);
                using (NpgsqlDataReader dr = cmd.ExecuteReader())
                {
                    for (; n < 10 && dr.Read(); n++)
                    {
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            FieldInfo f = GetType().GetField(dr.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (f == null)
                                continue;
                            if (f.FieldType == typeof(string[]))
                                ((string[])f.GetValue(this))[n] = dr[i].ToString();
                            else if (f.FieldType == typeof(string))
                                f.SetValue(this, dr[i].ToString());
                        }
                    }
                }
            }
            return n;
        }
    }
}
