-- Sample data for the stand-ins: a stand-in for the plant's own setup of one crane, DACR01 on the PC
-- 127.0.0.1, whose links go to the stand-ins of stubs/ on this machine (yard server 9001, laser
-- gateway 9011/9012/9013, hoist PLC 9021, anti-collision PLC 9031). Yard 40000 x 20000 mm.
-- Zones: piler DAPU02 at the left end (slow-down band on its right, IL_SIDE L), de-piler DAPU01
-- at the right end (band on its left, IL_SIDE R), hand scarfing ABSB01 in the middle; all
-- released (R). Load after db/CLTS.sql; loading again replaces the sample.
DELETE FROM CR_CAR_INFO WHERE CR_NAME = 'DACR01';
DELETE FROM CR_IL_INFO WHERE CR_NAME = 'DACR01';
DELETE FROM CR_INIT_INFO WHERE PC_IP = '127.0.0.1';

INSERT INTO CR_INIT_INFO VALUES ('127.0.0.1', 'DACR01', 'DACR01',
    '127.0.0.1', '9001', '127.0.0.1', '9011', '9012', '9013', '600', '600',
    '1', '127.0.0.1', '9021', '1', '127.0.0.1', '9031',
    '1', 'R', '1', '0', '0', '0', '0', '0', 'L', '40000', '20000', 'Y', '1');

INSERT INTO CR_IL_INFO VALUES
    ('DACR01', 1, 'DAPU02', 'R', 'L',  1000,  6000, 1000,  4000, 16000, 500),
    ('DACR01', 2, 'DAPU01', 'R', 'R', 34000, 39000, 1000,  4000, 16000, 500),
    ('DACR01', 3, 'ABSB01', 'R', 'L', 18000, 22000, 1000,  2000,  8000, 500);

INSERT INTO CR_CAR_INFO VALUES ('DACR01', 1, 'DATR01'), ('DACR01', 2, 'DATR02'), ('DACR01', 3, 'DATR03');
