-- YKD2405PE parameter database YKD2405PE.csv (its DefaultFile), made at build time. Layout as in
-- ESS42.db.sql.
CREATE TABLE RegisterParamTable (ParamName TEXT, GroupName TEXT, ParamType TEXT, Address TEXT,
    StartBit TEXT, BitLength TEXT, CurValue TEXT, SetValue TEXT, Defaults TEXT, Range TEXT,
    Unit TEXT, Rate TEXT, Option TEXT, TypeRW TEXT, Visible TEXT, Diff TEXT, PA_XX TEXT,
    RegName TEXT, CANIndex TEXT, Subindex TEXT, FormName TEXT, Description TEXT, uniqueId TEXT,
    SerialNo TEXT);
INSERT INTO RegisterParamTable VALUES
    ('每转脉冲数', '控制参数', '基础参数', '0x0001', '0', '16', '', '', '4000', '200-51200', 'P/r', '1', '', 'ReadWrite', 'TRUE', '', 'PA-01', 'PA_01', '', '', 'YKD2405PE', '', '1', '1'),
    ('电机方向', '控制参数', '基础参数', '0x0004', '0', '1', '', '', '0', '0-1', '', '1', '0-正向|1-反向', 'ReadWrite', 'TRUE', '', 'PA-04', 'PA_04', '', '', 'YKD2405PE', '', '2', '2'),
    ('运行电流', '电流参数', '基础参数', '0x0002', '0', '16', '', '', '30', '0-50', '0.1A', '1', '', 'ReadWrite', 'TRUE', '', 'PA-02', 'PA_02', '', '', 'YKD2405PE', '', '3', '3'),
    ('待机电流百分比', '电流参数', '基础参数', '0x0003', '0', '16', '', '', '50', '0-100', '%', '1', '', 'ReadWrite', 'TRUE', '', 'PA-03', 'PA_03', '', '', 'YKD2405PE', '', '4', '4');
