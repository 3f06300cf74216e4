-- BUS1Form2 parameter database BUS2.csv (its DefaultFile; SSD2505PR, SSD2608PR, YSS57-R, ESS57-R), made
-- at build time. Layout as in ESS42.db.sql; a row whose Diff names the chosen model is hidden.
CREATE TABLE RegisterParamTable (ParamName TEXT, GroupName TEXT, ParamType TEXT, Address TEXT,
    StartBit TEXT, BitLength TEXT, CurValue TEXT, SetValue TEXT, Defaults TEXT, Range TEXT,
    Unit TEXT, Rate TEXT, Option TEXT, TypeRW TEXT, Visible TEXT, Diff TEXT, PA_XX TEXT,
    RegName TEXT, CANIndex TEXT, Subindex TEXT, FormName TEXT, Description TEXT, uniqueId TEXT,
    SerialNo TEXT);
INSERT INTO RegisterParamTable VALUES
    ('每转脉冲数', '控制参数', '基础参数', '0x0001', '0', '16', '', '', '4000', '200-51200', 'P/r', '1', '', 'ReadWrite', 'TRUE', '', 'PA-01', 'PA_01', '', '', 'BUS1Form2', '', '1', '1'),
    ('电机方向', '控制参数', '基础参数', '0x0004', '0', '1', '', '', '0', '0-1', '', '1', '0-正向|1-反向', 'ReadWrite', 'TRUE', '', 'PA-04', 'PA_04', '', '', 'BUS1Form2', '', '2', '2'),
    ('开环电流', '电流参数', '基础参数', '0x0002', '0', '16', '', '', '30', '0-60', '0.1A', '1', '', 'ReadWrite', 'TRUE', 'YSS57-R', 'PA-02', 'PA_02', '', '', 'BUS1Form2', '', '3', '3'),
    ('闭环电流', '电流参数', '基础参数', '0x0006', '0', '16', '', '', '40', '0-60', '0.1A', '1', '', 'ReadWrite', 'TRUE', '', 'PA-06', 'PA_06', '', '', 'BUS1Form2', '', '4', '4'),
    ('位置超差阈值', '报警参数', '基础参数', '0x0007', '0', '16', '', '', '4000', '0-65535', 'P', '1', '', 'ReadWrite', 'TRUE', '', 'PA-07', 'PA_07', '', '', 'BUS1Form2', '', '5', '5');
