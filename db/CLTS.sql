-- CLTS plant database: the crane setup read by InitInfo.Req_InitInfo (database, user, password clts).
CREATE TABLE IF NOT EXISTS CR_INIT_INFO (
    PC_IP               TEXT PRIMARY KEY,
    CR_NAME             TEXT NOT NULL,
    EQP_CD              TEXT,
    L2_IP               TEXT,
    L2_PORT             TEXT,
    GW_IP               TEXT,
    GW_DX_PORT          TEXT,
    GW_DY1_PORT         TEXT,
    GW_DZ1_PORT         TEXT,
    GW_DX_TYPE          TEXT,
    GW_DY1_TYPE         TEXT,
    GW_HEIGHT_PLC       TEXT,
    GW_HEIGHT_PLC_IP    TEXT,
    GW_HEIGHT_PLC_PORT  TEXT,
    GW_HEIGHT_NUM       TEXT,
    GW_PLC_CD_IP        TEXT,
    GW_PLC_CD_PORT      TEXT,
    ALARM_SOUND         TEXT,
    PROB_STATUS         TEXT,
    HNDL_MODE           TEXT,
    CRN_CVRING_INDEC_TP TEXT,
    CRN_CSW_INDEC_TP    TEXT,
    CVRING_REVISE       TEXT,
    CSW_REVISE          TEXT,
    HEIT_REVISE         TEXT,
    CRN_OP_DIR          TEXT,
    MAX_CROSS_CRD       TEXT,
    MAX_FORWARD_CRD     TEXT,
    IL_YN               TEXT,
    EMER_STOP           TEXT
);

-- Interlock zones of a crane, in SEQ order (at most ten are read).
CREATE TABLE IF NOT EXISTS CR_IL_INFO (
    CR_NAME             TEXT NOT NULL,
    SEQ                 INTEGER NOT NULL,
    IL_EQP_CD           TEXT NOT NULL,
    IL_STATUS           TEXT,
    IL_SIDE             TEXT,
    CROSS_CRD_START     INTEGER,
    CROSS_CRD_END       INTEGER,
    CROSS_CRD_OFFSET    INTEGER,
    FORWARD_CRD_START   INTEGER,
    FORWARD_CRD_END     INTEGER,
    FORWARD_CRD_OFFSET  INTEGER,
    PRIMARY KEY (CR_NAME, SEQ)
);

-- Cars a crane serves, in SEQ order (at most ten are read).
CREATE TABLE IF NOT EXISTS CR_CAR_INFO (
    CR_NAME             TEXT NOT NULL,
    SEQ                 INTEGER NOT NULL,
    TR_EQP_CD           TEXT NOT NULL,
    PRIMARY KEY (CR_NAME, SEQ)
);
